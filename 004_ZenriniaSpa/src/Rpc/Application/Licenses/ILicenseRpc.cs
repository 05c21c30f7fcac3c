/*
 * Declares license queries: a parameterless state lookup, and a per-companies-group tuple that
 * pairs a SystemLicense with a License2.
 */
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Dto.Application;

namespace Zenrinia.Spa.Rpc.Application.Licenses
{
    public interface ILicenseRpc
    {
        Task<LicenseStateInfo> GetLicenseStateAsync();
        Task<(SystemLicense systemLicense, License2 license)> GetApplicableLicenseAsync(long idCompaniesGroup);
    }
}
