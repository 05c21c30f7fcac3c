using Gallerio.Zenrinia.DomainModel.Planning;

namespace Zenrinia.Spa.Rpc.Planning.PlanningRule;

/// <summary>
/// Proveix accés a les Tasques dels Regles d'Assignació de Torns.
/// </summary>
public interface IPlanningRuleRpc
{
    /// <summary>
    /// Rules are listed per company; idCompany scopes the result.
    /// </summary>
    Task<IEnumerable<PlanningRule2>> GetPlanningRulesAsync(long idCompany);

    Task<PlanningRule2> GetPlanningRuleAsync(long id);

    Task DeletePlanningRuleAsync(long id);

    Task<PlanningRule2> SavePlanningRuleAsync(PlanningRule2 entity);

    /// <summary>
    /// Saves a set of rules against one configuration in a single call.
    /// </summary>
    Task SavePlanningConfigurationRulesAsync(long idPlanningConfiguration, IEnumerable<PlanningRule2> rules);
}
