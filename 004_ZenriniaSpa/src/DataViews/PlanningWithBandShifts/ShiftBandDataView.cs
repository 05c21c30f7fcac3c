using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

namespace Zenrinia.Spa.DataViews.PlanningWithBandShifts;

/// <summary>
/// Grid row of a shift band: the entity's own fields, copied from it.
/// </summary>
public class ShiftBandDataView : ShiftBand2
{
    public ShiftBandDataView()
    {
    }

    public ShiftBandDataView(ShiftBand2 entity)
    {
        entity.CopyTo(this);
    }
}
