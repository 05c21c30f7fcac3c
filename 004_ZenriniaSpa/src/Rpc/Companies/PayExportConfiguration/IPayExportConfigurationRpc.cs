/*
 * Declares asynchronous list, get, delete and save operations for pay export configurations,
 * listed per company rather than per companies group.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Companies.PayExportConfiguration;

public interface IPayExportConfigurationRpc
{
    /// <summary>
    /// The type is fully qualified because, inside this namespace, the bare name
    /// PayExportConfiguration resolves to the enclosing namespace before the using directive is
    /// reached.
    /// </summary>
    Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.PayExportConfiguration>> GetPayExportConfigurationsAsync(long idCompany);
    Task<Gallerio.Zenrinia.DomainModel.Companies.PayExportConfiguration> GetPayExportConfigurationAsync(long id);
    Task DeletePayExportConfigurationAsync(long id);
    Task<Gallerio.Zenrinia.DomainModel.Companies.PayExportConfiguration> SavePayExportConfigurationAsync(Gallerio.Zenrinia.DomainModel.Companies.PayExportConfiguration entity);
}
