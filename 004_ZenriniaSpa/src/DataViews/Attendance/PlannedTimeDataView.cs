using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row of a planned time: the entity's own fields, copied from it.
/// </summary>
public class PlannedTimeDataView : PlannedTime2
{
    public PlannedTimeDataView()
    {
    }

    public PlannedTimeDataView(PlannedTime2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();
}
