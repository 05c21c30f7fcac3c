/*
 * Forwards access day model operations to the day-model gRPC service and maps its messages to
 * AccessDayModel2 and AccessDayBand2 domain types. Bands are read on their own, keyed by a day
 * model id, while saving sends the model and its band list together in one request. Each method
 * makes exactly one awaited unary call. The only state is the injected client.
 */
using Gallerio.Zenrinia.DomainModel.Accesses;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.Accesses.AccessDayModel;
using Zenrinia.Grpc.Shared.Extensions.Band.Accesses;
using Zenrinia.Grpc.Shared.Extensions.Model.Accesses;

namespace Zenrinia.Spa.Rpc.Accesses.AccessDayModel
{
    public class AccessDayModelRpc : IAccessDayModelRpc
    {
        private readonly AccessDayModelGrpcService.AccessDayModelGrpcServiceClient _accessDayModelClient;

        public AccessDayModelRpc(AccessDayModelGrpcService.AccessDayModelGrpcServiceClient accessDayModelClient)
        {
            _accessDayModelClient = accessDayModelClient;
        }

        public async Task<IEnumerable<AccessDayBand2>> GetAccessDayBandsAsync(long idAccessDayModel)
        {
            // Bands are looked up by the day model's id, not by company, so this call returns the
            // bands of a single model.
            var result = await _accessDayModelClient.GetAccessDayBandsAsync(new GetAccessDayBandsRequest { IdAccessDayModel = idAccessDayModel });

            return result.AccessDayBands.ToEntities();
        }

        public async Task DeleteAccessDayModelAsync(long id)
        {
            await _accessDayModelClient.DeleteAccessDayModelAsync(new DeleteAccessDayModelRequest { Id = id });
        }

        public async Task<IEnumerable<AccessDayModel2>> GetAccessDayModelsAsync(long idCompany)
        {
            var result = await _accessDayModelClient.GetAccessDayModelsAsync(new GetAccessDayModelsRequest { IdCompany = idCompany });

            return result.AccessDayModels.ToEntities();
        }

        public async Task<AccessDayModel2> GetAccessDayModelAsync(long id)
        {
            var result = await _accessDayModelClient.GetAccessDayModelAsync(new GetAccessDayModelRequest { Id = id });

            // An unset message field is null in the reply, so a fetch with no model in the
            // response returns null rather than an entity.
            return result.AccessDayModel?.ToEntity();
        }

        public async Task<AccessDayModel2> SaveAccessDayModelAsync(AccessDayModel2 entity, IEnumerable<AccessDayBand2> dayBands)
        {
            // The model is placed in the request first; the bands are added to the same message so
            // that both travel in one call.
            var request = new SaveAccessDayModelRequest { AccessDayModel = entity.ToDto() };
            // Generated repeated fields are read-only properties created with the request, so
            // bands are appended with AddRange instead of being assigned. An empty sequence sends
            // the model with no bands.
            request.DayBands.AddRange(dayBands.ToDtos());

            var result = await _accessDayModelClient.SaveAccessDayModelAsync(request);

            // The result comes from the reply, so any values the server sets on save are visible
            // to the caller.
            return result.AccessDayModel.ToEntity();
        }
    }
}
