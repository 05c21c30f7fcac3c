/*
 * Declares async calls for recalculation conditions listed per companies group: copying under a
 * new name, fetching by id, deleting and saving.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;

namespace Zenrinia.Spa.Rpc.Recalculations.RecalculationCondition;

/// <summary>
/// Proveix accés a les Tasques dels Condicions de Recalcul.
/// </summary>
public interface IRecalculationConditionRpc
{
    Task<RecalculationCondition2> CopyRecalculationConditionAsync(long idRecalculationCondition, string copyName);

    Task<IEnumerable<RecalculationCondition2>> GetRecalculationConditionsAsync(long idCompaniesGroup);

    Task<RecalculationCondition2> GetRecalculationConditionAsync(long id);

    Task DeleteRecalculationConditionAsync(long id);

    /// <summary>
    /// The reorderConditions flag goes with the save, so the reorder choice is sent in the same
    /// call as the write.
    /// </summary>
    Task<RecalculationCondition2> SaveRecalculationConditionAsync(RecalculationCondition2 timetable, bool reorderConditions);
}
