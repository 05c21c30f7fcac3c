/*
 * Holds an employee's jobs and sub-jobs as two lists, each starting empty rather than null.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.Rpc.Jobs.Job.Data {

    public class GetEmployeeDeafultAssignableJobsResult {
        public IEnumerable<Job2> Jobs { get; set; } = Enumerable.Empty<Job2>();
        public IEnumerable<Job2> SubJobs { get; set; } = Enumerable.Empty<Job2>();
    }
}
