/*
 * Wraps the license gRPC client: each method builds a request, awaits one call and maps the
 * protobuf reply into domain types through ToEntity extensions. No catch is present, so gRPC
 * errors reach the caller as exceptions from the await.
 */
using Gallerio.Zenrinia.Dto.Application;
using System;
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.Application.License;
using Zenrinia.Grpc.Shared.Extensions.Model.Application;

namespace Zenrinia.Spa.Rpc.Application.Licenses
{
    public class LicenseRpc : ILicenseRpc
    {
        private readonly LicenseGrpcService.LicenseGrpcServiceClient _licenseGrpcClient;

        public LicenseRpc(LicenseGrpcService.LicenseGrpcServiceClient licenseGrpcClient)
        {
            _licenseGrpcClient = licenseGrpcClient;
        }

        public async Task<LicenseStateInfo> GetLicenseStateAsync()
        {
            LicenseStateInfo licenseInfo = new LicenseStateInfo();
            var request = new GetLicenseStateRequest();
            var response = await _licenseGrpcClient.GetLicenseStateAsync(request);

            // Both licenses are mapped with ToEntity, while the count of web and mobile accesses
            // in use is copied as a plain number.
            licenseInfo.SystemLicense = response.LicenseState.SystemLicense.ToEntity();
            licenseInfo.License = response.LicenseState.License.ToEntity();
            licenseInfo.WebMobileAccessesInUse = response.LicenseState.WebMobileAccessesInUse;
            return licenseInfo;
        }

        /// <summary>
        /// Returns the system license and the license for the given companies group id as a tuple,
        /// in that order.
        /// </summary>
        public async Task<(Gallerio.Zenrinia.DomainModel.Application.SystemLicense systemLicense, Gallerio.Zenrinia.DomainModel.Application.License2 license)> GetApplicableLicenseAsync(long idCompaniesGroup)
        {
            var request = new GetApplicableLicenseRequest()
            {
                IdCompaniesGroup = idCompaniesGroup
            };
            var response = await _licenseGrpcClient.GetApplicableLicenseAsync(request);
            // The mapped license is returned as it stands, so any expiry handling is left to
            // callers.
            var license = response.License.ToEntity();

            // NO  comprobar fecha de caducidad
            return (response.SystemLicense.ToEntity(), license);
        }


    }

}
