/*
 * Declares async calls for recalculation actions listed per companies group: copying under a new
 * name, fetching by id, deleting and saving.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;

namespace Zenrinia.Spa.Rpc.Recalculations.RecalculationAction;

/// <summary>
/// Proveix accés a les Tasques dels Accions de Recalcul.
/// </summary>
public interface IRecalculationActionRpc
{
    Task<RecalculationAction2> CopyRecalculationActionAsync(long idRecalculationAction, string copyName);

    Task<IEnumerable<RecalculationAction2>> GetRecalculationActionsAsync(long idCompaniesGroup);

    Task<RecalculationAction2> GetRecalculationActionAsync(long id);

    Task DeleteRecalculationActionAsync(long id);

    /// <summary>
    /// The reorderActions flag goes with the save, so the reorder choice is sent in the same call
    /// as the write.
    /// </summary>
    Task<RecalculationAction2> SaveRecalculationActionAsync(RecalculationAction2 timetable, bool reorderActions);
}
