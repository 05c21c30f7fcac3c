using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Grpc.Services.PlanningWithBandShifts.BandShiftDemandRule;
using Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

namespace Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandShiftDemandRule;

/// <summary>
/// Thin wrapper over the band shift demand rule gRPC client: builds each request, awaits the call and maps the
/// DTOs of the response to domain entities. Call failures propagate as RpcException.
/// </summary>
public class BandShiftDemandRuleRpc : IBandShiftDemandRuleRpc
{
    private readonly BandShiftDemandRuleGrpcService.BandShiftDemandRuleGrpcServiceClient _bandShiftDemandRuleClient;

    public BandShiftDemandRuleRpc(BandShiftDemandRuleGrpcService.BandShiftDemandRuleGrpcServiceClient bandShiftDemandRuleClient)
    {
        _bandShiftDemandRuleClient = bandShiftDemandRuleClient;
    }

    public async Task<IEnumerable<BandShiftDemandRule2>> GetBandShiftDemandRulesAsync(long idCompany)
    {
        var response = await _bandShiftDemandRuleClient
            .GetBandShiftDemandRulesAsync(new GetBandShiftDemandRulesRequest { IdCompany = idCompany });

        return response.BandShiftDemandRules.ToEntities();
    }

    public async Task<BandShiftDemandRule2> GetBandShiftDemandRuleAsync(long id)
    {
        var response = await _bandShiftDemandRuleClient
            .GetBandShiftDemandRuleAsync(new GetBandShiftDemandRuleRequest { Id = id });

        // Null when the response carries no band shift demand rule.
        return response.BandShiftDemandRule?.ToEntity();
    }

    public async Task DeleteBandShiftDemandRuleAsync(long id)
    {
        await _bandShiftDemandRuleClient
            .DeleteBandShiftDemandRuleAsync(new DeleteBandShiftDemandRuleRequest { Id = id });
    }

    public async Task<IEnumerable<BandShiftDemandRuleItem2>> GetBandShiftDemandRuleItemsAsync(long idBandShiftDemandRule)
    {
        var response = await _bandShiftDemandRuleClient
            .GetBandShiftDemandRuleItemsAsync(new GetBandShiftDemandRuleItemsRequest { IdBandShiftDemandRule = idBandShiftDemandRule });

        return response.Items.ToEntities();
    }

    /// <summary>
    /// The rule and its items travel in one request; the rule returned comes from the response.
    /// </summary>
    public async Task<BandShiftDemandRule2> SaveBandShiftDemandRuleAsync(BandShiftDemandRule2 bandShiftDemandRule, IEnumerable<BandShiftDemandRuleItem2> ruleItems)
    {
        var response = await _bandShiftDemandRuleClient
            .SaveBandShiftDemandRuleAsync(new SaveBandShiftDemandRuleRequest
            {
                BandShiftDemandRule = bandShiftDemandRule.ToDto(),
                Items = { ruleItems.ToDtos() }
            });

        return response.BandShiftDemandRule.ToEntity();
    }
}
