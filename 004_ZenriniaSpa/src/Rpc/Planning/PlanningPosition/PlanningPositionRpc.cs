/*
 * Translates planning position calls between domain entities and gRPC messages, sending one
 * request per method and keeping only the injected client. List and single lookups map replies
 * back through the shared extensions, delete discards the reply, and save round-trips the entity.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Grpc.Services.Planning.PlanningPosition;
using Zenrinia.Grpc.Shared.Extensions.Model;
using Zenrinia.Grpc.Shared.Extensions.Model.Planning;

namespace Zenrinia.Spa.Rpc.Planning.PlanningPosition;

public class PlanningPositionRpc : IPlanningPositionRpc
{
    private readonly PlanningPositionGrpcService.PlanningPositionGrpcServiceClient _planningPositionClient;

    public PlanningPositionRpc(PlanningPositionGrpcService.PlanningPositionGrpcServiceClient planningPositionClient)
    {
        _planningPositionClient = planningPositionClient;
    }
    
    public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Planning.PlanningPosition2>> GetPlanningPositionsAsync(long idCompany)
    {
        // Positions are listed by company id, and the repeated field from the reply is mapped as a
        // whole.
        var r =  (await _planningPositionClient.GetPlanningPositionsAsync(new GetPlanningPositionsRequest { IdCompany = idCompany })).PlanningPositions;
        return r.ToEntities();
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Planning.PlanningPosition2?> GetPlanningPositionAsync(long id)
    {
        // An unset position in the reply gives a null result rather than an exception.
        var r = (await _planningPositionClient.GetPlanningPositionAsync(new GetPlanningPositionRequest() {Id = id})).PlanningPosition;
        return r?.ToEntity();
    }

    public async Task DeletePlanningPositionAsync(long id)
    {
        await _planningPositionClient.DeletePlanningPositionAsync(new DeletePlanningPositionRequest() {Id = id});
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Planning.PlanningPosition2> SavePlanningPositionAsync(Gallerio.Zenrinia.DomainModel.Planning.PlanningPosition2 entity)
    {
        // The caller gets the reply's version of the record, not its own instance.
        var r = await _planningPositionClient.SavePlanningPositionAsync(new SavePlanningPositionRequest() {PlanningPosition = entity.ToDto()});
        return r.PlanningPosition.ToEntity();

    }
}
