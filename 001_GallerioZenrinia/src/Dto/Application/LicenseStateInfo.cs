/*
 * Bundles a license, the system license and the count of web and mobile accesses currently in use.
 */
using Gallerio.Zenrinia.DomainModel.Application;

namespace Gallerio.Zenrinia.Dto.Application
{
    public class LicenseStateInfo
    {
        public License2 License { get; set; } = null!;
        public SystemLicense SystemLicense { get; set; } = null!;
        public int WebMobileAccessesInUse { get; set; }
    }
}
