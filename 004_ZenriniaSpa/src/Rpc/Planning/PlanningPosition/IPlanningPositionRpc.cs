using Gallerio.Zenrinia.DomainModel.Planning;

namespace Zenrinia.Spa.Rpc.Planning.PlanningPosition;

/// <summary>
/// Proveix accés a les Tasques dels Posicions de Torns Planificats.
/// </summary>
public interface IPlanningPositionRpc
{
    /// <summary>
    /// Positions are listed per company; idCompany scopes the result.
    /// </summary>
    Task<IEnumerable<PlanningPosition2>> GetPlanningPositionsAsync(long idCompany);

    Task<PlanningPosition2> GetPlanningPositionAsync(long id);

    Task DeletePlanningPositionAsync(long id);

    Task<PlanningPosition2> SavePlanningPositionAsync(PlanningPosition2 entity);
}
