using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.DataViews.JobsAndExpenses;

/// <summary>
/// Grid row of a job area: the entity's own fields, copied from it.
/// </summary>
public class JobAreaDataView : JobArea2
{
    public JobAreaDataView()
    {
    }

    public JobAreaDataView(JobArea2 entity)
    {
        entity.CopyTo(this);
    }
}
