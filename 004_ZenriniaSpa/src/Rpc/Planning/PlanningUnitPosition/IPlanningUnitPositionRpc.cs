using Gallerio.Zenrinia.DomainModel.Planning;

namespace Zenrinia.Spa.Rpc.Planning.PlanningUnitPosition;

/// <summary>
/// Proveix accés a les Tasques dels posicionaments a l'interior de les unitats de planificació.
/// </summary>
public interface IPlanningUnitPositionRpc
{
    /// <summary>
    /// Deletes by the unit position id, not by planning unit.
    /// </summary>
    Task DeletePlanningUnitPositionAsync(long idPlanningUnitPosition);

    Task<PlanningUnitPosition2> GetPlanningUnitPositionAsync(long id);

    /// <summary>
    /// Lists positions for a whole company, not for a single planning unit.
    /// </summary>
    Task<IEnumerable<PlanningUnitPosition2>> GetPlanningUnitPositionsAsync(long idCompany);

    Task<PlanningUnitPosition2> SavePlanningUnitPositionAsync(PlanningUnitPosition2 bandPlanningUnitPosition);
}
