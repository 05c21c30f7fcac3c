/*
 * Declares CRUD calls for AccessConfiguration2 entities: a per-company list, lookup and delete by
 * id, and a save that returns an AccessConfiguration2.
 */
using Gallerio.Zenrinia.DomainModel.Accesses;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Accesses.AccessConfiguration
{
    public interface IAccessConfigurationRpc
    {
        Task<IEnumerable<AccessConfiguration2>> GetAccessConfigurationsAsync(long idCompany);
        Task<AccessConfiguration2> GetAccessConfigurationAsync(long id);
        Task DeleteAccessConfigurationAsync(long id);
        Task<AccessConfiguration2> SaveAccessConfigurationAsync(AccessConfiguration2 entity);
    }
}
