/*
 * Forwards API application operations to the API application gRPC service and maps its messages to
 * ApiApplication2 entities. Listing is scoped by a domain id rather than by company, while fetch,
 * delete and save work on a single application. Each method awaits one unary call, and the
 * injected client is the only state.
 */
using Grpc.Core;
using Gallerio.Zenrinia.DomainModel.Application;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.Application.ApiApplication;
using Zenrinia.Grpc.Shared.Extensions.Model.Application;

namespace Zenrinia.Spa.Rpc.Application.ApiApplications
{
    public class ApiApplicationRpc : IApiApplicationRpc
    {
        private readonly ApiApplicationGrpcService.ApiApplicationGrpcServiceClient _apiApplicationClient;

        public ApiApplicationRpc(ApiApplicationGrpcService.ApiApplicationGrpcServiceClient apiApplicationClient)
        {
            _apiApplicationClient = apiApplicationClient;
        }

        public async Task<IEnumerable<ApiApplication2>> GetApiApplicationsAsync(long idDomain)
        {
            // The request carries idDomain, so the list holds the applications of one domain.
            var result = await _apiApplicationClient.GetApiApplicationsAsync(new GetApiApplicationsRequest { IdDomain = idDomain });

            return result.ApiApplications.ToEntities();
        }

        public async Task<ApiApplication2> GetApiApplicationAsync(long id)
        {
            var result = await _apiApplicationClient.GetApiApplicationAsync(new GetApiApplicationRequest { Id = id });

            // An unset reply field is null, so a fetch with no application in the reply returns
            // null.
            return result.ApiApplication?.ToEntity();
        }

        public async Task DeleteApiApplicationAsync(long id)
        {
            await _apiApplicationClient.DeleteApiApplicationAsync(new DeleteApiApplicationRequest { Id = id });
        }

        /// <summary>
        /// The parameter named company is the application being saved; it is converted to a message
        /// and the server's copy from the reply is returned.
        /// </summary>
        public async Task<ApiApplication2> SaveApiApplicationAsync(ApiApplication2 company)
        {
            var result = await _apiApplicationClient.SaveApiApplicationAsync(new SaveApiApplicationRequest { ApiApplication = company.ToDto() });

            return result.ApiApplication.ToEntity();
        }
    }
}
