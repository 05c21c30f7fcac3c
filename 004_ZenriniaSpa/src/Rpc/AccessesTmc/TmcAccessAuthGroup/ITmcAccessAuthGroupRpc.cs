/*
 * Declares CRUD calls for TmcAccessAuthGroup entities: a per-company list, lookup and delete by
 * id, and a save. The domain type is written fully qualified because its simple name matches this
 * namespace's last segment.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.AccessesTmc.TmcAccessAuthGroup
{
    public interface ITmcAccessAuthGroupRpc
    {
        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessAuthGroup>> GetTmcAccessAuthGroupsAsync(long idCompany);
        Task<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessAuthGroup> GetTmcAccessAuthGroupAsync(long id);
        Task DeleteTmcAccessAuthGroupAsync(long id);
        Task<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessAuthGroup> SaveTmcAccessAuthGroupAsync(Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessAuthGroup entity);
    }
}
