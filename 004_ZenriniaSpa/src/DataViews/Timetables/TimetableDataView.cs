using Gallerio.Zenrinia.DomainModel.Timetables;

namespace Zenrinia.Spa.DataViews.Timetables;

/// <summary>
/// Grid row of a timetable: the entity's own fields, copied from it.
/// </summary>
public class TimetableDataView : Timetable2
{
    public TimetableDataView()
    {
    }

    public TimetableDataView(Timetable2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> BaseVoiceLabels { get; set; } = new();

    public static Dictionary<long, string> CustomComputationProfileLabels { get; set; } = new();
}
