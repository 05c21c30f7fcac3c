/*
 * Forwards access week model operations to the week-model gRPC service and maps its messages to
 * and from AccessWeekModel2 entities. Delete, list by company, fetch by id and save each make
 * exactly one awaited unary call, and the injected client is the only state, so no call order is
 * required.
 */
using Gallerio.Zenrinia.DomainModel.Accesses;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.Accesses.AccessWeekModel;
using Zenrinia.Grpc.Shared.Extensions.Model.Accesses;

namespace Zenrinia.Spa.Rpc.Accesses.AccessWeekModel
{
    public class AccessWeekModelRpc : IAccessWeekModelRpc
    {
        private readonly AccessWeekModelGrpcService.AccessWeekModelGrpcServiceClient _accessWeekModelClient;

        public AccessWeekModelRpc(AccessWeekModelGrpcService.AccessWeekModelGrpcServiceClient accessWeekModelClient)
        {
            _accessWeekModelClient = accessWeekModelClient;
        }

        public async Task DeleteAccessWeekModelAsync(long id)
        {
            // The delete returns no data; a non-OK status is reported as an exception once the
            // call is awaited.
            await _accessWeekModelClient.DeleteAccessWeekModelAsync(new DeleteAccessWeekModelRequest { Id = id });
        }

        public async Task<IEnumerable<AccessWeekModel2>> GetAccessWeekModelsAsync(long idCompany)
        {
            var result = await _accessWeekModelClient.GetAccessWeekModelsAsync(new GetAccessWeekModelsRequest { IdCompany = idCompany });

            return result.AccessWeekModels.ToEntities();
        }

        public async Task<AccessWeekModel2> GetAccessWeekModelAsync(long id)
        {
            var result = await _accessWeekModelClient.GetAccessWeekModelAsync(new GetAccessWeekModelRequest { Id = id });

            // An unset reply field is null, so the null-conditional yields null when no week model
            // comes back.
            return result.AccessWeekModel?.ToEntity();
        }

        public async Task<AccessWeekModel2> SaveAccessWeekModelAsync(AccessWeekModel2 entity)
        {
            var result = await _accessWeekModelClient.SaveAccessWeekModelAsync(new SaveAccessWeekModelRequest { AccessWeekModel = entity.ToDto() });

            return result.AccessWeekModel.ToEntity();
        }
    }
}
