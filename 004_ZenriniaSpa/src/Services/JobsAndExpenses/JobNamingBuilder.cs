/*
 * Maps each job id to a display name. A root job (level 0) gets a name assembled from the
 * configured component sequence, or its own label when that sequence is empty. A child job gets
 * its code followed by its parent's label. The lookup dictionaries start as null, so any
 * dictionary that a component in the sequence reads must be filled before Build runs.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.Services.JobsAndExpenses;

public class JobNamingBuilder
{
    public Dictionary<long, JobType2> JobTypes { get; set; } = null!;
    public Dictionary<long, JobArea2> JobAreas { get; set; } = null!;
    public Dictionary<long, Customer2> Customers { get; set; } = null!;
    public IEnumerable<JobNamingComponent> JobNamingComponentsSequence { get; set; } = Enumerable.Empty<JobNamingComponent>();

    public Dictionary<long, string> Build(IEnumerable<Job2> jobs)
    {
        var resultingDictionary = new Dictionary<long, string>();
        // Ordering by level puts root jobs first. The materialised array also lets the parent
        // search below enumerate the input again.
        jobs = jobs.OrderBy(o => o.Level).ToArray();

        var validJobNamingComponentsConfigured = JobNamingComponentsSequence.Any();

        foreach (var job in jobs)
        {
            // A repeated job id keeps the name from its first occurrence instead of making Add
            // throw.
            if (resultingDictionary.ContainsKey(job.Id))
            {
                continue;
            }

            if (job.Level == 0)
            {
                if (validJobNamingComponentsConfigured)
                {
                    resultingDictionary.Add(job.Id, BuildJobDescription(job));
                }
                else
                {
                    resultingDictionary.Add(job.Id, job.GetJobLabel());
                }
            }
            else
            {
                // First throws unless the parent appears in the same input; a duplicate parent id
                // uses its first entry. The label uses the parent's GetJobLabel, not its built name,
                // giving " - C2 (parent label)".
                var parentJob = jobs.Where(o => o.Id == job.IdParent).First();
                var parentJobLabel = parentJob.GetJobLabel();

                resultingDictionary.Add(job.Id, $" - {job.Code} ({parentJobLabel})");
            }
        }

        return resultingDictionary;
    }

    private string BuildJobDescription(Job2 job)
    {
        List<string> jobNameParts = new();

        foreach (var jobNamingePart in JobNamingComponentsSequence)
        {
            var jobDescriptionPart = jobNamingePart switch
            {
                JobNamingComponent.JobCode => job.Code,
                JobNamingComponent.JobName => job.Name,
                JobNamingComponent.PrimaryCustomerName => job.IdCustomer > 0 ? Customers[job.IdCustomer!.Value].Name : null,
                JobNamingComponent.JobType => job.IdJobType > 0 ? JobTypes[job.IdJobType!.Value].Name : null,
                JobNamingComponent.JobArea => job.IdJobArea > 0 ? JobAreas[job.IdJobArea!.Value].Name : null,
                _ => null
            };

            // Blank parts are dropped. With the sequence JobCode, JobName, JobType and a job with
            // no type, code "A1" and name "Paint" give "A1 - Paint".
            if (!string.IsNullOrWhiteSpace(jobDescriptionPart))
            {
                jobNameParts.Add(jobDescriptionPart);
            }
        }

        if (jobNameParts.Any())
        {
            return string.Join(" - ", jobNameParts);
        }

        return string.Empty;
    }
}
