/*
 * Declares async calls for recalculations scoped by companies group: formula checking, copying
 * under a new name, listing, fetching, deleting and saving.
 */
using Gallerio.Zenrinia.Data.Recalculations;
using Gallerio.Zenrinia.DomainModel.Recalculations;

namespace Zenrinia.Spa.Rpc.Recalculations.Recalculation;

/// <summary>
/// Proveix accés a la mecànica del recàlcul.
/// </summary>
public interface IRecalculationRpc
{
    /// <summary>
    /// Checks a formula string on its own, with no recalculation id, and returns a
    /// CheckFormulaResult.
    /// </summary>
    Task<CheckFormulaResult> CheckFormulaAsync(string formula);
    Task<Recalculation2> CopyRecalculationAsync(long idRecalculation, string copyName);

    Task<IEnumerable<Recalculation2>> GetRecalculationsAsync(long idCompaniesGroup);

    Task<Recalculation2> GetRecalculationAsync(long id);

    Task DeleteRecalculationAsync(long id);

    Task<Recalculation2> SaveRecalculationAsync(Recalculation2 timetable);
}
