using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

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

    [LabelFor(nameof(IdPlanningUnit))]
    public string PlanningUnitLabel => PlanningUnitsLabels.GetValueOrDefault(IdPlanningUnit, IdPlanningUnit.ToString());

    [LabelFor(nameof(RuleType))]
    public string RuleTypeLabel => RuleType.GetEnumLabel();
}
