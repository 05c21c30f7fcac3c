using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.Rpc.Jobs.JobTypes
{
    /// <summary>
    /// Proveix accés a les Tasques del Zenrinia.Services.DataProvider.Jobs.JobTypes.
    /// </summary>
    public interface IJobTypeRpc
    {
        /// <summary>
        /// Job types are listed per company; idCompany scopes the result.
        /// </summary>
        Task<IEnumerable<JobType2>> GetJobTypesAsync(long idCompany);

        Task<JobType2> GetJobTypeAsync(long id);

        Task DeleteJobTypeAsync(long id);

        Task<JobType2> SaveJobTypeAsync(JobType2 entity);
    }
}
