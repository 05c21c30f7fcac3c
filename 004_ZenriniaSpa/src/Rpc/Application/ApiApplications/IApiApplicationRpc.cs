/*
 * Declares CRUD calls for ApiApplication2 entities, which are listed per domain id. Lookup and
 * delete are by id, and save returns an ApiApplication2.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Rpc.Application.ApiApplications
{
    public interface IApiApplicationRpc
    {
        Task<IEnumerable<ApiApplication2>> GetApiApplicationsAsync(long idDomain);
        Task<ApiApplication2> GetApiApplicationAsync(long id);
        Task DeleteApiApplicationAsync(long id);
        Task<ApiApplication2> SaveApiApplicationAsync(ApiApplication2 baseVoice);
    }
}
