using Gallerio.Zenrinia.DomainModel.Planning;

namespace Zenrinia.Spa.DataViews.Planning;

/// <summary>
/// Grid row of a planning position: the entity's own fields, copied from it.
/// </summary>
public class PlanningPositionDataView : PlanningPosition2
{
    public PlanningPositionDataView()
    {
    }

    public PlanningPositionDataView(PlanningPosition2 entity)
    {
        entity.CopyTo(this);
    }
}
