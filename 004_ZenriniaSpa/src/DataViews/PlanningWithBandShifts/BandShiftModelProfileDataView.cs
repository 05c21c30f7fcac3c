using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.PlanningWithBandShifts;

/// <summary>
/// Grid row of a band shift model profile: the entity's own fields, copied from it.
/// </summary>
public class BandShiftModelProfileDataView : BandShiftModelProfile2
{
    public BandShiftModelProfileDataView()
    {
    }

    public BandShiftModelProfileDataView(BandShiftModelProfile2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> PlanningUnitLabels { get; set; } = new();

    [LabelFor(nameof(IdPlanningUnit))]
    public string PlanningUnitLabel => PlanningUnitLabels.GetValueOrDefault(IdPlanningUnit, IdPlanningUnit.ToString());
}
