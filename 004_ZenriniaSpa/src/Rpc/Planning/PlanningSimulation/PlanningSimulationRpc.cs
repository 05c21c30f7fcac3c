/*
 * Bridges planning simulations between domain entities and the gRPC service. Get, list, save and
 * delete follow the same pattern of building a request, awaiting the call and mapping the reply.
 * One extra call applies a simulation by id. Only the injected client is held.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Grpc.Services.Planning.PlanningSimulation;
using Zenrinia.Grpc.Shared.Extensions.Model.Planning;

namespace Zenrinia.Spa.Rpc.Planning.PlanningSimulation;

public class PlanningSimulationRpc : IPlanningSimulationRpc
{
    private readonly PlanningSimulationGrpcService.PlanningSimulationGrpcServiceClient _planningSimulationClient;

    public PlanningSimulationRpc(PlanningSimulationGrpcService.PlanningSimulationGrpcServiceClient planningSimulationClient)
    {
        _planningSimulationClient = planningSimulationClient;
    }
    
    public async Task DeletePlanningSimulationAsync(long id)
    {
        // The reply is ignored, but awaiting still lets a failed call throw to the caller.
        await _planningSimulationClient.DeletePlanningSimulationAsync(new DeletePlanningSimulationRequest() {Id = id});
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Planning.PlanningSimulation2?> GetPlanningSimulationAsync(long id)
    {
        var r = (await _planningSimulationClient.GetPlanningSimulationAsync(new GetPlanningSimulationRequest() {Id = id})).PlanningSimulation;
        // A reply with no simulation set maps to null.
        return r?.ToEntity();
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Planning.PlanningSimulation2> SavePlanningSimulationAsync(Gallerio.Zenrinia.DomainModel.Planning.PlanningSimulation2 entity)
    {
        var r = await _planningSimulationClient.SavePlanningSimulationAsync(new SavePlanningSimulationRequest() { PlanningSimulation = entity.ToDto() });
        // Returns the mapped reply record, not the argument.
        return r.PlanningSimulation.ToEntity();
    }

    public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Planning.PlanningSimulation2>> GetPlanningSimulationsAsync(long idCompany)
    {
        var r = await _planningSimulationClient.GetPlanningSimulationsAsync(new GetPlanningSimulationsRequest() { IdCompany = idCompany });
        return r.PlanningSimulations.ToEntities();
    }

    public async Task ApplyPlanningSimulationAsync(long id)
    {
        // Only the id is sent and the reply is discarded, so the method reports nothing beyond
        // completing or throwing.
        await _planningSimulationClient.ApplyPlanningSimulationAsync(new ApplyPlanningSimulationRequest() { Id = id });
    }
}
