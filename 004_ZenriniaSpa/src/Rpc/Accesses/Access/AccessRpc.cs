/*
 * Adapts the generated access gRPC client to domain types: each method wraps its argument in a
 * request message, awaits one unary call and converts the reply into a
 * CompanyAccessesConfiguration. The only state is the injected client, so calls need no particular
 * order.
 */
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.Accesses.Access;
using Zenrinia.Grpc.Shared.Extensions.Model.Accesses;
using Gallerio.Zenrinia.DomainModel.Accesses;

namespace Zenrinia.Spa.Rpc.Accesses.Access
{
    public class AccessRpc : IAccessRpc
    {
        private readonly AccessGrpcService.AccessGrpcServiceClient _accessClient;

        public AccessRpc(AccessGrpcService.AccessGrpcServiceClient accessClient)
        {
            _accessClient = accessClient;
        }

        public async Task<CompanyAccessesConfiguration> GetCompanyAccessesConfigurationAsync(long idCompany)
        {
            var response = await _accessClient.GetCompanyAccessesConfigurationAsync(new GetCompanyAccessesConfigurationRequest { IdCompany = idCompany });

            // Unset message fields are null in a generated reply, so a reply without a
            // configuration gives a null result here instead of an entity.
            return response.CompanyAccessesConfiguration?.ToEntity();
        }

        public async Task<CompanyAccessesConfiguration> SaveCompanyAccessesConfigurationAsync(CompanyAccessesConfiguration companyAccessesConfiguration)
        {
            var response = await _accessClient.SaveCompanyAccessesConfigurationAsync(new SaveCompanyAccessesConfigurationRequest { CompanyAccessesConfiguration = companyAccessesConfiguration.ToDto() });

            // The saved configuration is read back from the reply rather than from the argument,
            // so callers see whatever the server stored.
            return response.CompanyAccessesConfiguration.ToEntity();
        }
    }
}
