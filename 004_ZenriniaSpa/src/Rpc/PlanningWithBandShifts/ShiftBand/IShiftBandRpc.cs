using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

namespace Zenrinia.Spa.Rpc.PlanningWithBandShifts.ShiftBand;

/// <summary>
/// Proveix accés a les Tasques dels Posicions de Franges Planificades.
/// </summary>
public interface IShiftBandRpc
{
    /// <summary>
    /// Shift bands are listed per company; idCompany scopes the result.
    /// </summary>
    Task<IEnumerable<ShiftBand2>> GetShiftBandsAsync(long idCompany);

    Task<ShiftBand2> GetShiftBandAsync(long id);

    Task DeleteShiftBandAsync(long id);

    Task<ShiftBand2> SaveShiftBandAsync(ShiftBand2 entity);
}
