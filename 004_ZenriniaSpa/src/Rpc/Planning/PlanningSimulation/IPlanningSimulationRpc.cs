using Gallerio.Zenrinia.DomainModel.Planning;

namespace Zenrinia.Spa.Rpc.Planning.PlanningSimulation;

/// <summary>
/// Proveix accés a les operacions sobre les Simulacions de Torns.
/// </summary>
public interface IPlanningSimulationRpc
{
    /// <summary>
    /// Simulations are listed per company; idCompany scopes the result.
    /// </summary>
    Task<IEnumerable<PlanningSimulation2>> GetPlanningSimulationsAsync(long idCompany);

    /// <summary>
    /// Takes only the simulation id; nothing comes back to inspect.
    /// </summary>
    Task ApplyPlanningSimulationAsync(long id);

    Task<PlanningSimulation2> GetPlanningSimulationAsync(long id);

    Task DeletePlanningSimulationAsync(long id);

    Task<PlanningSimulation2> SavePlanningSimulationAsync(PlanningSimulation2 entity);
}
