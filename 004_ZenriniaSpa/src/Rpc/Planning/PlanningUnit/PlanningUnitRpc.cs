/*
 * Maps planning unit operations onto the gRPC client. Each call wraps its argument in a request,
 * awaits the service and converts replies with the shared entity and DTO extensions, holding no
 * state apart from the client.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Grpc.Services.Planning.PlanningUnit;
using Zenrinia.Grpc.Shared.Extensions.Model;
using Zenrinia.Grpc.Shared.Extensions.Model.Planning;

namespace Zenrinia.Spa.Rpc.Planning.PlanningUnit;

public class PlanningUnitRpc : IPlanningUnitRpc
{
    private readonly PlanningUnitGrpcService.PlanningUnitGrpcServiceClient _planningUnitClient;

    public PlanningUnitRpc(PlanningUnitGrpcService.PlanningUnitGrpcServiceClient planningUnitClient)
    {
        _planningUnitClient = planningUnitClient;
    }
    /// <summary>
    /// The element type is declared nullable, so callers should allow for null items in the
    /// returned sequence.
    /// </summary>
    public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Planning.PlanningUnit2?>> GetPlanningUnitsAsync(long idCompany)
    {
        var r = await _planningUnitClient.GetPlanningUnitsAsync(new GetPlanningUnitsRequest() {IdCompany = idCompany});
        return r.PlanningUnits.ToEntities();
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Planning.PlanningUnit2?> GetPlanningUnitAsync(long id)
    {
        var r = (await _planningUnitClient.GetPlanningUnitAsync(new GetPlanningUnitRequest {Id = id})).PlanningUnit;
        // An unset unit in the reply yields null.
        return r?.ToEntity();
    }

    public async Task DeletePlanningUnitAsync(long id)
    {
        await _planningUnitClient.DeletePlanningUnitAsync(new DeletePlanningUnitRequest() {Id = id});
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Planning.PlanningUnit2> SavePlanningUnitAsync(Gallerio.Zenrinia.DomainModel.Planning.PlanningUnit2 entity)
    {
        // The reply's unit is returned, not the argument.
        var r = await _planningUnitClient.SavePlanningUnitAsync(new SavePlanningUnitRequest() {PlanningUnit = entity.ToDto()});
        return r.PlanningUnit.ToEntity();
    }
}
