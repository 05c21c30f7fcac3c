/*
 * Forwards TMC access week model operations to the TMC week-model gRPC service and maps its
 * messages to TmcAccessWeekModel domain entities. Each method awaits exactly one unary call, and
 * the injected client is the only state. Domain types are spelled with their full namespace
 * because the enclosing namespace contains a segment named TmcAccessWeekModel, and inside it the
 * bare name would resolve to that namespace instead of the class.
 */
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.AccessesTmc.TmcAccessWeekModel;
using Zenrinia.Grpc.Shared.Extensions.Model.AccessesTmc;

namespace Zenrinia.Spa.Rpc.AccessesTmc.TmcAccessWeekModel
{
    public class TmcAccessWeekModelRpc : ITmcAccessWeekModelRpc
    {
        private readonly TmcAccessWeekModelGrpcService.TmcAccessWeekModelGrpcServiceClient _tmcAccessWeekModelClient;

        public TmcAccessWeekModelRpc(TmcAccessWeekModelGrpcService.TmcAccessWeekModelGrpcServiceClient tmcAccessWeekModelClient)
        {
            _tmcAccessWeekModelClient = tmcAccessWeekModelClient;
        }

        public async Task DeleteTmcAccessWeekModelAsync(long id)
        {
            // A delete carries only the id and returns nothing; a non-OK status appears as an
            // exception when awaited.
            await _tmcAccessWeekModelClient.DeleteTmcAccessWeekModelAsync(new DeleteTmcAccessWeekModelRequest { Id = id });
        }

        public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessWeekModel>> GetTmcAccessWeekModelsAsync(long idCompany)
        {
            var result = await _tmcAccessWeekModelClient.GetTmcAccessWeekModelsAsync(new GetTmcAccessWeekModelsRequest { IdCompany = idCompany });

            // Repeated reply fields are never null, so the list is converted directly without a
            // check.
            return result.TmcAccessWeekModels.ToEntities();
        }

        public async Task<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessWeekModel> GetTmcAccessWeekModelAsync(long id)
        {
            var result = await _tmcAccessWeekModelClient.GetTmcAccessWeekModelAsync(new GetTmcAccessWeekModelRequest { Id = id });

            // A reply with no week model leaves the field null, and the null-conditional passes
            // that on as a null result.
            return result.TmcAccessWeekModel?.ToEntity();
        }

        public async Task<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessWeekModel> SaveTmcAccessWeekModelAsync(Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessWeekModel entity)
        {
            var result = await _tmcAccessWeekModelClient.SaveTmcAccessWeekModelAsync(new SaveTmcAccessWeekModelRequest { TmcAccessWeekModel = entity.ToDto() });

            // The saved model is rebuilt from the reply, so any server-side changes appear in the
            // returned entity.
            return result.TmcAccessWeekModel.ToEntity();
        }
    }
}
