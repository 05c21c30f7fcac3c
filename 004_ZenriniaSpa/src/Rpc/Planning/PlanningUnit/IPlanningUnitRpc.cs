using Gallerio.Zenrinia.DomainModel.Planning;

namespace Zenrinia.Spa.Rpc.Planning.PlanningUnit;

/// <summary>
/// Proveix accés a les Tasques de les Unitats de Planificació.
/// </summary>
public interface IPlanningUnitRpc
{
    /// <summary>
    /// Planning units are listed per company; idCompany scopes the result.
    /// </summary>
    Task<IEnumerable<PlanningUnit2>> GetPlanningUnitsAsync(long idCompany);

    Task<PlanningUnit2> GetPlanningUnitAsync(long id);

    Task DeletePlanningUnitAsync(long id);

    Task<PlanningUnit2> SavePlanningUnitAsync(PlanningUnit2 entity);
}
