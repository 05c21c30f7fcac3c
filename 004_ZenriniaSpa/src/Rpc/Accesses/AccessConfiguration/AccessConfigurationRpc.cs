/*
 * Wraps the access-configuration gRPC client: delete, list by company, fetch by id and save each
 * build one request message, await a single unary call and map the reply messages to
 * AccessConfiguration2 entities through the shared conversion extensions. Only the injected client
 * is kept, so instances carry no per-call state and the methods can be called in any order.
 */
using Gallerio.Zenrinia.DomainModel.Accesses;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.Accesses.AccessConfiguration;
using Zenrinia.Grpc.Shared.Extensions.Model.Accesses;

namespace Zenrinia.Spa.Rpc.Accesses.AccessConfiguration
{
    public class AccessConfigurationRpc : IAccessConfigurationRpc
    {
        private readonly AccessConfigurationGrpcService.AccessConfigurationGrpcServiceClient _accessConfigurationClient;

        public AccessConfigurationRpc(AccessConfigurationGrpcService.AccessConfigurationGrpcServiceClient accessConfigurationClient)
        {
            _accessConfigurationClient = accessConfigurationClient;
        }

        public async Task DeleteAccessConfigurationAsync(long id)
        {
            // Nothing comes back from a delete; a non-OK status from the server surfaces as an
            // exception when the call is awaited.
            await _accessConfigurationClient.DeleteAccessConfigurationAsync(new DeleteAccessConfigurationRequest { Id = id });
        }

        public async Task<IEnumerable<AccessConfiguration2>> GetAccessConfigurationsAsync(long idCompany)
        {
            var result = await _accessConfigurationClient.GetAccessConfigurationsAsync(new GetAccessConfigurationsRequest { IdCompany = idCompany });

            // Repeated fields in a generated reply are never null, so the list converts without
            // the null check used for the single message below.
            return result.AccessConfigurations.ToEntities();
        }

        public async Task<AccessConfiguration2> GetAccessConfigurationAsync(long id)
        {
            var result = await _accessConfigurationClient.GetAccessConfigurationAsync(new GetAccessConfigurationRequest { Id = id });

            // An empty message field in the reply is null, so a fetch that returns no
            // configuration yields null.
            return result.AccessConfiguration?.ToEntity();
        }

        public async Task<AccessConfiguration2> SaveAccessConfigurationAsync(AccessConfiguration2 entity)
        {
            var result = await _accessConfigurationClient.SaveAccessConfigurationAsync(new SaveAccessConfigurationRequest { AccessConfiguration = entity.ToDto() });

            return result.AccessConfiguration.ToEntity();
        }
    }
}
