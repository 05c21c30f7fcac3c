/*
 * Adapts the planning configuration gRPC client to domain types. Each method builds a request
 * message, awaits the matching remote call and maps the reply with the shared
 * ToEntity/ToEntities/ToDto extensions. The injected client is the only state, so the methods can
 * be called in any order.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Grpc.Services.Planning.PlanningConfiguration;
using Zenrinia.Grpc.Shared.Extensions.Model.Planning;

namespace Zenrinia.Spa.Rpc.Planning.PlanningConfiguration;

public class PlanningConfigurationRpc : IPlanningConfigurationRpc
{
    private readonly PlanningConfigurationGrpcService.PlanningConfigurationGrpcServiceClient _planningConfigurationClient;

    public PlanningConfigurationRpc(PlanningConfigurationGrpcService.PlanningConfigurationGrpcServiceClient planningConfigurationClient)
    {
        _planningConfigurationClient = planningConfigurationClient;
    }
    
    public async Task DeletePlanningConfigurationAsync(long id)
    {
        // The delete reply is awaited and then dropped, so a failed call reaches the caller only
        // as an exception from the awaited client call.
        await _planningConfigurationClient.DeletePlanningConfigurationAsync(new DeletePlanningConfigurationRequest() {Id = id});
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Planning.PlanningConfiguration2?> GetPlanningConfigurationAsync(long id)
    {
        // If the reply leaves the configuration message unset, it reads as null, and the
        // null-conditional mapping then returns null instead of throwing.
        var r = (await _planningConfigurationClient.GetPlanningConfigurationAsync(new GetPlanningConfigurationRequest() {Id = id})).PlanningConfiguration;
        return r?.ToEntity();
    }

    public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Planning.PlanningConfiguration2>> GetPlanningConfigurationsAsync(long idCompany)
    {
        var r = await _planningConfigurationClient.GetPlanningConfigurationsAsync(new GetPlanningConfigurationsRequest() {IdCompany = idCompany});
        return r.PlanningConfigurations.ToEntities();
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Planning.PlanningConfiguration2> SavePlanningConfigurationAsync(Gallerio.Zenrinia.DomainModel.Planning.PlanningConfiguration2 entity)
    {
        // Returns the record mapped from the reply, not the entity passed in.
        var r = await _planningConfigurationClient.SavePlanningConfigurationAsync(new SavePlanningConfigurationRequest() { PlanningConfiguration = entity.ToDto() });
        return r.PlanningConfiguration.ToEntity();
    }
}
