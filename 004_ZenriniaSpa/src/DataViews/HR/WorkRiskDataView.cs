using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.DataViews.HR;

/// <summary>
/// Grid row of a work risk: the entity's own fields, copied from it.
/// </summary>
public class WorkRiskDataView : WorkRisk2
{
    public WorkRiskDataView()
    {
    }

    public WorkRiskDataView(WorkRisk2 entity)
    {
        entity.CopyTo(this);
    }
}
