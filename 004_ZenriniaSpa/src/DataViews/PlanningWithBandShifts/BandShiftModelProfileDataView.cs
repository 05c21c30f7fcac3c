using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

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
}
