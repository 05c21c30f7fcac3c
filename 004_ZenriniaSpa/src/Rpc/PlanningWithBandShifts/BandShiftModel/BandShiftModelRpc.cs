using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Grpc.Services.PlanningWithBandShifts.BandShiftModel;
using Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

namespace Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandShiftModel;

/// <summary>
/// Thin wrapper over the band shift model gRPC client: builds each request, awaits the call and maps the
/// DTOs of the response to domain entities. Call failures propagate as RpcException.
/// </summary>
public class BandShiftModelRpc : IBandShiftModelRpc
{
    private readonly BandShiftModelGrpcService.BandShiftModelGrpcServiceClient _bandShiftModelClient;

    public BandShiftModelRpc(BandShiftModelGrpcService.BandShiftModelGrpcServiceClient bandShiftModelClient)
    {
        _bandShiftModelClient = bandShiftModelClient;
    }

    public async Task<IEnumerable<BandShiftModel2>> GetBandShiftModelsAsync(long idCompany)
    {
        var response = await _bandShiftModelClient
            .GetBandShiftModelsAsync(new GetBandShiftModelsRequest { IdCompany = idCompany });

        return response.BandShiftModels.ToEntities();
    }

    public async Task<BandShiftModel2> GetBandShiftModelAsync(long idBandShiftModel)
    {
        var response = await _bandShiftModelClient
            .GetBandShiftModelAsync(new GetBandShiftModelRequest { Id = idBandShiftModel });

        // Null when the response carries no band shift model.
        return response.BandShiftModel?.ToEntity();
    }

    public async Task DeleteBandShiftModelAsync(long id)
    {
        await _bandShiftModelClient
            .DeleteBandShiftModelAsync(new DeleteBandShiftModelRequest { Id = id });
    }

    public async Task<BandShiftModel2> SaveBandShiftModelAsync(BandShiftModel2 bandShiftModel)
    {
        var response = await _bandShiftModelClient
            .SaveBandShiftModelAsync(new SaveBandShiftModelRequest { BandShiftModel = bandShiftModel.ToDto() });

        // Returns the entity as the server sent it back, not the argument passed in.
        return response.BandShiftModel.ToEntity();
    }

    public async Task<IEnumerable<BandShiftModelItem2>> GetBandShiftModelItemsAsync(long idBandShiftModel)
    {
        var response = await _bandShiftModelClient
            .GetBandShiftModelItemsAsync(new GetBandShiftModelItemsRequest { IdBandShiftModel = idBandShiftModel });

        return response.Items.ToEntities();
    }

    public async Task SaveBandShiftModelItemsAsync(long idBandShiftModel, IEnumerable<BandShiftModelItem2> modelItems)
    {
        var request = new SaveBandShiftModelItemsRequest { IdBandShiftModel = idBandShiftModel };
        // Repeated protobuf fields have no setter, so the items are appended.
        request.Items.AddRange(modelItems.ToDtos());
        await _bandShiftModelClient.SaveBandShiftModelItemsAsync(request);
    }
}
