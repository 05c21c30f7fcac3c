using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Util.Model;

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

    [LabelFor(nameof(IdCustomComputationProfile))]
    public string CustomComputationProfileLabel => CustomComputationProfileLabels.GetValueOrDefault(IdCustomComputationProfile ?? 0, IdCustomComputationProfile.ToString());
}
