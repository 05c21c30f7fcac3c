using Gallerio.Zenrinia.DomainModel.Planning;

namespace Zenrinia.Spa.Rpc.Planning.PlanningConfiguration;

/// <summary>
/// Proveix accés a les Tasques dels Configuracions de Generador de Torns.
/// </summary>
public interface IPlanningConfigurationRpc
{
    /// <summary>
    /// Configurations are listed per company; idCompany scopes the result.
    /// </summary>
    Task<IEnumerable<PlanningConfiguration2>> GetPlanningConfigurationsAsync(long idCompany);

    Task<PlanningConfiguration2> GetPlanningConfigurationAsync(long id);

    Task DeletePlanningConfigurationAsync(long id);

    /// <summary>
    /// Saves one configuration and returns a PlanningConfiguration2.
    /// </summary>
    Task<PlanningConfiguration2> SavePlanningConfigurationAsync(PlanningConfiguration2 entity);
}
