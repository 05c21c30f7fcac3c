/*
 * Declares async calls for recalculation formulas listed per companies group: copying under a new
 * name, fetching by id, deleting and saving.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;

namespace Zenrinia.Spa.Rpc.Recalculations.RecalculationFormula;

/// <summary>
/// Proveix accés a les Tasques dels Formules de Recalcul.
/// </summary>
public interface IRecalculationFormulaRpc
{
    Task<RecalculationFormula2> CopyRecalculationFormulaAsync(long idRecalculationFormula, string copyName);

    Task<IEnumerable<RecalculationFormula2>> GetRecalculationFormulasAsync(long idCompaniesGroup);

    Task<RecalculationFormula2> GetRecalculationFormulaAsync(long id);

    Task DeleteRecalculationFormulaAsync(long id);

    /// <summary>
    /// The reorderFormulas flag goes with the save, so the reorder choice is sent in the same call.
    /// </summary>
    Task<RecalculationFormula2> SaveRecalculationFormulaAsync(RecalculationFormula2 timetable, bool reorderFormulas);
}
