using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.DataViews.JobsAndExpenses;

/// <summary>
/// Grid row of a job type: the entity's own fields, copied from it.
/// </summary>
public class JobTypeDataView : JobType2
{
    public JobTypeDataView()
    {
    }

    public JobTypeDataView(JobType2 entity)
    {
        entity.CopyTo(this);
    }
}
