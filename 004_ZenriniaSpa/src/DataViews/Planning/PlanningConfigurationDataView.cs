using Gallerio.Zenrinia.DomainModel.Planning;

namespace Zenrinia.Spa.DataViews.Planning;

/// <summary>
/// Grid row of a planning configuration: the entity's own fields, copied from it.
/// </summary>
public class PlanningConfigurationDataView : PlanningConfiguration2
{
    public PlanningConfigurationDataView()
    {
    }

    public PlanningConfigurationDataView(PlanningConfiguration2 entity)
    {
        entity.CopyTo(this);
    }
}
