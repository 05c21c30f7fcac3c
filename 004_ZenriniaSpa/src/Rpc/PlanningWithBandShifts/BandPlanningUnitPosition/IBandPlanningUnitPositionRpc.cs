using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

namespace Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandPlanningUnitPosition;

/// <summary>
/// Proveix accés a les Tasques dels posicionaments de bandes a l'interior de les unitats de planificació.
/// </summary>
public interface IBandPlanningUnitPositionRpc
{
    /// <summary>
    /// Deletes by the band unit position id, not by planning unit.
    /// </summary>
    Task DeleteBandPlanningUnitPositionAsync(long idBandPlanningUnitPosition);

    Task<BandPlanningUnitPosition2> GetBandPlanningUnitPositionAsync(long id);

    /// <summary>
    /// Lists band positions for a whole company, not for a single planning unit.
    /// </summary>
    Task<IEnumerable<BandPlanningUnitPosition2>> GetBandPlanningUnitPositionsAsync(long idCompany);

    Task<BandPlanningUnitPosition2> SaveBandPlanningUnitPositionAsync(BandPlanningUnitPosition2 bandPlanningUnitPosition);
}
