/*
 * Wraps the planning rule gRPC client. Single rules are fetched, saved or deleted by id, and a
 * configuration's rule set is read or written as a whole by configuration id. Rules go out through
 * ToDto/ToDtos and come back through ToEntity/ToEntities, with the injected client as the only
 * state.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Grpc.Services.Planning.PlanningRule;
using Zenrinia.Grpc.Shared.Extensions.Model.Planning;

namespace Zenrinia.Spa.Rpc.Planning.PlanningRule;

public class PlanningRuleRpc : IPlanningRuleRpc
{
    private readonly PlanningRuleGrpcService.PlanningRuleGrpcServiceClient _planningRuleClient;

    public PlanningRuleRpc(PlanningRuleGrpcService.PlanningRuleGrpcServiceClient planningRuleClient)
    {
        _planningRuleClient = planningRuleClient;
    }
    
    public async Task DeletePlanningRuleAsync(long id)
    {
        await _planningRuleClient.DeletePlanningRuleAsync(new DeletePlanningRuleRequest() {Id = id});
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Planning.PlanningRule2?> GetPlanningRuleAsync(long id)
    {
        var r = (await _planningRuleClient.GetPlanningRuleAsync(new GetPlanningRuleRequest() {Id = id})).PlanningRule;
        // Null when the reply carries no rule, rather than a thrown error.
        return r?.ToEntity();
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Planning.PlanningRule2> SavePlanningRuleAsync(Gallerio.Zenrinia.DomainModel.Planning.PlanningRule2 entity)
    {
        var r = await _planningRuleClient.SavePlanningRuleAsync(new SavePlanningRuleRequest() { PlanningRule = entity.ToDto() });
        return r.PlanningRule.ToEntity();
    }

    public async Task SavePlanningConfigurationRulesAsync(long idPlanningConfiguration, IEnumerable<Gallerio.Zenrinia.DomainModel.Planning.PlanningRule2> rules)
    {
        // The configuration id and the full rule list travel in one request, so the server
        // receives the set in a single call.
        var request = new SavePlanningConfigurationRulesRequest()
        {
          IdPlanningConfiguration = idPlanningConfiguration  
        };
        // A repeated field on a protobuf message has no setter, so items are appended to it; an
        // empty sequence sends an empty list.
        request.PlanningRules.AddRange(rules.ToDtos());
        await _planningRuleClient.SavePlanningConfigurationRulesAsync(request);
    }

    public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Planning.PlanningRule2>> GetPlanningRulesAsync(long idPlanningConfiguration)
    {
        var r = await _planningRuleClient.GetPlanningRulesAsync(new GetPlanningRulesRequest() {IdPlanningConfiguration = idPlanningConfiguration});
        // ToArray builds the mapped rules right away, so the returned sequence is a concrete
        // array.
        return r.PlanningRules.ToEntities().ToArray();
    }
}
