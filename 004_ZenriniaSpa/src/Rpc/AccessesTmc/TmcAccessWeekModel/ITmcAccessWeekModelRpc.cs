/*
 * Declares CRUD calls for TmcAccessWeekModel entities: a per-company list, lookup and delete by
 * id, and a save. The domain type is written fully qualified because its simple name matches this
 * namespace's last segment.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.AccessesTmc.TmcAccessWeekModel
{
    public interface ITmcAccessWeekModelRpc
    {
        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessWeekModel>> GetTmcAccessWeekModelsAsync(long idCompany);
        Task<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessWeekModel> GetTmcAccessWeekModelAsync(long id);
        Task DeleteTmcAccessWeekModelAsync(long id);
        Task<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessWeekModel> SaveTmcAccessWeekModelAsync(Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessWeekModel entity);
    }
}
