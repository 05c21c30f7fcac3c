/*
 * Connects planning unit position records to their gRPC service. Callers fetch one by id or all
 * for a company, save one and get the stored record back, or delete one by id. Each method awaits
 * a single remote call and maps through the shared extensions, with the client field as the only
 * state.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Grpc.Services.Planning.PlanningUnitPosition;
using Zenrinia.Grpc.Shared.Extensions.Model.Planning;

namespace Zenrinia.Spa.Rpc.Planning.PlanningUnitPosition;

public class PlanningUnitPositionRpc : IPlanningUnitPositionRpc
{
    private readonly PlanningUnitPositionGrpcService.PlanningUnitPositionGrpcServiceClient _serviceGrpcServiceClient;

    public PlanningUnitPositionRpc(PlanningUnitPositionGrpcService.PlanningUnitPositionGrpcServiceClient serviceGrpcServiceClient)
    {
        _serviceGrpcServiceClient = serviceGrpcServiceClient;
    }
    
    public async Task DeletePlanningUnitPositionAsync(long idPlanningUnitPosition)
    {
        // The idPlanningUnitPosition argument is sent as the request's Id, and the reply is
        // discarded.
        await _serviceGrpcServiceClient.DeletePlanningUnitPositionAsync(new DeletePlanningUnitPositionRequest() {Id = idPlanningUnitPosition});
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Planning.PlanningUnitPosition2?> GetPlanningUnitPositionAsync(long id)
    {
        
        // An unset position in the reply becomes a null result through the null-conditional call.
        var r = (await _serviceGrpcServiceClient.GetPlanningUnitPositionAsync(new GetPlanningUnitPositionRequest() { Id = id })).PlanningUnitPosition;

        return r?.ToEntity();
    }

    public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Planning.PlanningUnitPosition2>> GetPlanningUnitPositionsAsync(long idCompany)
    {
        var positions = await _serviceGrpcServiceClient.GetPlanningUnitPositionsAsync(new GetPlanningUnitPositionsRequest()
        {
            IdCompany = idCompany
        }); 

        return positions.PlanningUnitPositions.ToEntities();
    }

    /// <summary>
    /// The entity is converted to its DTO before sending, and the returned value is mapped from the
    /// reply rather than the argument.
    /// </summary>
    public async Task<Gallerio.Zenrinia.DomainModel.Planning.PlanningUnitPosition2> SavePlanningUnitPositionAsync(Gallerio.Zenrinia.DomainModel.Planning.PlanningUnitPosition2 bandPlanningUnitPosition)
    {
        var request = new SavePlanningUnitPositionRequest()
        {
            PlanningUnitPosition = bandPlanningUnitPosition.ToDto()
        };

        var association = await _serviceGrpcServiceClient.SavePlanningUnitPositionAsync(request);
        return association.PlanningUnitPosition.ToEntity();
    }
}
