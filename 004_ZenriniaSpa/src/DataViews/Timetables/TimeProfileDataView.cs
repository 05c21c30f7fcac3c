using Gallerio.Zenrinia.DomainModel.Timetables;

namespace Zenrinia.Spa.DataViews.Timetables;

/// <summary>
/// Grid row of a time profile: the entity's own fields, copied from it.
/// </summary>
public class TimeProfileDataView : TimeProfile2
{
    public TimeProfileDataView()
    {
    }

    public TimeProfileDataView(TimeProfile2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> CustomComputationProfileLabels { get; set; } = new();

    public static Dictionary<long, string> TimetableLabels { get; set; } = new();
}
