using Gallerio.Zenrinia.DomainModel.Planning;

namespace Zenrinia.Spa.DataViews.Planning;

/// <summary>
/// Grid row of a planning simulation: the entity's own fields, copied from it.
/// </summary>
public class PlanningSimulationDataView : PlanningSimulation2
{
    public PlanningSimulationDataView()
    {
    }

    public PlanningSimulationDataView(PlanningSimulation2 entity)
    {
        entity.CopyTo(this);
    }
}
