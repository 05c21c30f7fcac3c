using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

namespace Zenrinia.Spa.DataViews.PlanningWithBandShifts;

/// <summary>
/// Grid row of a planning rotation profile: the entity's own fields, copied from it.
/// </summary>
public class PlanningRotationProfileDataView : PlanningRotationProfile2
{
    public PlanningRotationProfileDataView()
    {
    }

    public PlanningRotationProfileDataView(PlanningRotationProfile2 entity)
    {
        entity.CopyTo(this);
    }
}
