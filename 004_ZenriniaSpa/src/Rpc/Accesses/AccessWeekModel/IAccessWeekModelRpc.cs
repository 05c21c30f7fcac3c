/*
 * Declares CRUD calls for AccessWeekModel2 entities: a per-company list, lookup and delete by id,
 * and a save that returns an AccessWeekModel2.
 */
using Gallerio.Zenrinia.DomainModel.Accesses;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Accesses.AccessWeekModel
{
    public interface IAccessWeekModelRpc
    {
        Task<IEnumerable<AccessWeekModel2>> GetAccessWeekModelsAsync(long idCompany);
        Task<AccessWeekModel2> GetAccessWeekModelAsync(long id);
        Task DeleteAccessWeekModelAsync(long id);
        Task<AccessWeekModel2> SaveAccessWeekModelAsync(AccessWeekModel2 entity);
    }
}
