/*
 * Declares asynchronous list, get, delete and save operations for job areas. Job areas are listed
 * per company, and get and delete take an area id.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Jobs.JobAreas;

public interface IJobAreaRpc
{
    Task<IEnumerable<JobArea2>> GetJobAreasAsync(long idCompany);
    Task<JobArea2> GetJobAreaAsync(long id);
    Task DeleteJobAreaAsync(long id);
    Task<JobArea2> SaveJobAreaAsync(JobArea2 entity);
}
