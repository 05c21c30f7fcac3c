/*
 * Declares async calls that list band shift demand rules per company, fetch or delete one by id,
 * and read a rule's items.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

namespace Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandShiftDemandRule;

public interface IBandShiftDemandRuleRpc
{
    Task<IEnumerable<BandShiftDemandRuleItem2>> GetBandShiftDemandRuleItemsAsync(long idBandShiftDemandRule);

    Task<IEnumerable<BandShiftDemandRule2>> GetBandShiftDemandRulesAsync(long idCompany);

    Task<BandShiftDemandRule2> GetBandShiftDemandRuleAsync(long id);

    Task DeleteBandShiftDemandRuleAsync(long id);

    /// <summary>
    /// Saves the rule and its items together in one call.
    /// </summary>
    Task<BandShiftDemandRule2> SaveBandShiftDemandRuleAsync(BandShiftDemandRule2 bandShiftDemandRule, IEnumerable<BandShiftDemandRuleItem2> ruleItems);
}
