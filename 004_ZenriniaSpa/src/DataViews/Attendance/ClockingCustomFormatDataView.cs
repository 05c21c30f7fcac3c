using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row of a clocking custom format: the entity's own fields, copied from it.
/// </summary>
public class ClockingCustomFormatDataView : ClockingCustomFormat2
{
    public ClockingCustomFormatDataView()
    {
    }

    public ClockingCustomFormatDataView(ClockingCustomFormat2 entity)
    {
        entity.CopyTo(this);
    }
}
