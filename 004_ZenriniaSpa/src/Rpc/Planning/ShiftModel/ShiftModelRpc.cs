/*
 * Wraps the shift model gRPC client. Shift models are fetched, listed per company, saved or
 * deleted, and each model's items are read or written as a set keyed by the model id. Replies are
 * mapped back through ToEntity/ToEntities. The injected client is the only state, so the calls
 * have no required order.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Grpc.Services.Planning.ShiftModel;
using Zenrinia.Grpc.Shared.Extensions.Model.Planning;

namespace Zenrinia.Spa.Rpc.Planning.ShiftModel;

public class ShiftModelRpc : IShiftModelRpc
{
    private readonly ShiftModelGrpcService.ShiftModelGrpcServiceClient _shiftModelClient;

    public ShiftModelRpc(ShiftModelGrpcService.ShiftModelGrpcServiceClient shiftModelClient)
    {
        _shiftModelClient = shiftModelClient;
    }
    
    public async Task DeleteShiftModelAsync(long id)
    {
        await _shiftModelClient.DeleteShiftModelAsync(new DeleteShiftModelRequest() {Id = id});
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Planning.ShiftModel2?> GetShiftModelAsync(long idShiftModel)
    {
        var r = (await _shiftModelClient.GetShiftModelAsync(new GetShiftModelRequest() {Id = idShiftModel})).ShiftModel;
        // A reply without a shift model maps to null rather than throwing.
        return r?.ToEntity();
    }

    public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Planning.ShiftModel2>> GetShiftModelsAsync(long idCompany)
    {
        var r = await _shiftModelClient.GetShiftModelsAsync(new GetShiftModelsRequest() {IdCompany = idCompany});
        return r.ShiftModels.ToEntities();
    }

    public async Task<IEnumerable<ShiftModelItem2>> GetShiftModelItemsAsync(long idShiftModel)
    {
        
        // Items are requested by the owning shift model's id, not by company.
        var r = await _shiftModelClient.GetShiftModelItemsAsync(new GetShiftModelItemsRequest() {IdShiftModel = idShiftModel});
       
        return r.Items.ToEntities();
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Planning.ShiftModel2> SaveShiftModelAsync(Gallerio.Zenrinia.DomainModel.Planning.ShiftModel2 shiftModel)
    {

        var request = new SaveShiftModelRequest() {ShiftModel = shiftModel.ToDto()};
        var r = await _shiftModelClient.SaveShiftModelAsync(request);
        // Returns the reply's model mapped back, not the argument.
        return r.ShiftModel.ToEntity();
    }

    public async Task SaveShiftModelItemsAsync(long idShiftModel, IEnumerable<ShiftModelItem2> modelItems)
    {
        var request =  new SaveShiftModelItemsRequest() {IdShiftModel = idShiftModel};
        // Items are appended because the protobuf repeated field has no setter, and all of them go
        // out in one request together with the model id.
        request.ShiftModelItems.AddRange(modelItems.ToDtos());
        await _shiftModelClient.SaveShiftModelItemsAsync(request);
    }
}
