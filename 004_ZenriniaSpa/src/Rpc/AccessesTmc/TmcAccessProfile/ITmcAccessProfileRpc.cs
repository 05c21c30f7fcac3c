/*
 * Declares CRUD calls for TmcAccessProfile entities: a per-company list, lookup and delete by id,
 * and a save. The domain type is written fully qualified because its simple name matches this
 * namespace's last segment.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.AccessesTmc.TmcAccessProfile
{
    public interface ITmcAccessProfileRpc
    {
        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessProfile>> GetTmcAccessProfilesAsync(long idCompany);
        Task<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessProfile> GetTmcAccessProfileAsync(long id);
        Task DeleteTmcAccessProfileAsync(long id);
        Task<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessProfile> SaveTmcAccessProfileAsync(Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessProfile entity);
    }
}
