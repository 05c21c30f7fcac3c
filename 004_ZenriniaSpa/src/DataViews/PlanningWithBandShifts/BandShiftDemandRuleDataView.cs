using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

namespace Zenrinia.Spa.DataViews.PlanningWithBandShifts;

/// <summary>
/// Grid row of a band shift demand rule: the entity's own fields, copied from it.
/// </summary>
public class BandShiftDemandRuleDataView : BandShiftDemandRule2
{
    public BandShiftDemandRuleDataView()
    {
    }

    public BandShiftDemandRuleDataView(BandShiftDemandRule2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> PlanningUnitsLabels { get; set; } = new();
}
