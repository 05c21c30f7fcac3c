/*
 * Declares reading and saving one CompanyHRConfiguration, which is looked up by companies group id
 * rather than by its own id.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.HR.CompanyHRConfigurations;

public interface ICompanyHRConfigurationRpc
{
    Task<CompanyHRConfiguration> GetCompanyHRConfigurationAsync(long idCompaniesGroup);
    Task<CompanyHRConfiguration> SaveCompanyHRConfigurationAsync(CompanyHRConfiguration companyHRConfiguration);
}
