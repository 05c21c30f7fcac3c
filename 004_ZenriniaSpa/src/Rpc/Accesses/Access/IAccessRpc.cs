/*
 * Declares a read and a save for one company's accesses configuration. The save call returns a
 * CompanyAccessesConfiguration of its own.
 */
using Gallerio.Zenrinia.DomainModel.Accesses;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Accesses.Access
{
    public interface IAccessRpc
    {
        Task<CompanyAccessesConfiguration> GetCompanyAccessesConfigurationAsync(long idCompany);
        Task<CompanyAccessesConfiguration> SaveCompanyAccessesConfigurationAsync(CompanyAccessesConfiguration companyAccessesConfiguration);
    }
}
