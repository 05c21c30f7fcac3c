using Gallerio.Zenrinia.DomainModel.Timetables;

namespace Zenrinia.Spa.DataViews.Timetables;

/// <summary>
/// Grid row of a timetables group: the entity's own fields, copied from it.
/// </summary>
public class TimetablesGroupDataView : TimetablesGroup2
{
    public TimetablesGroupDataView()
    {
    }

    public TimetablesGroupDataView(TimetablesGroup2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> CustomComputationProfileLabels { get; set; } = new();
}
