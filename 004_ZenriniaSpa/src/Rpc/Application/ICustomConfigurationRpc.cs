/*
 * Declares CRUD calls for CustomConfiguration2 entities. The list call takes a companies group id
 * plus nullable company and user ids, and save returns a CustomConfiguration2.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Rpc.Application
{
    public interface ICustomConfigurationRpc
    {
        Task<IEnumerable<CustomConfiguration2>> GetCustomConfigurationsAsync(long idCompaniesGroup, long? idCompany, long? idUser);
        Task<CustomConfiguration2> GetCustomConfigurationAsync(long id);
        Task DeleteCustomConfigurationAsync(long idCustomConfiguration);
        Task<CustomConfiguration2> SaveCustomConfigurationAsync(CustomConfiguration2 entity);
    }
}
