using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.JobTypes;

/// <summary>
/// Model of <see cref="JobTypeEditDialog"/>, so that a validator can be defined for it. Adapter of JobType2.
/// </summary>
public class JobTypeEditDialogModel
{
    private readonly JobType2 _jobType;

    public JobTypeEditDialogModel(JobType2 jobType)
    {
        _jobType = jobType;
    }

    public JobType2 JobType => _jobType;

    /// <summary>
    /// A zero Id marks a job type that has not been saved yet.
    /// </summary>
    public bool IsNewEntity => _jobType.Id == 0;
}
