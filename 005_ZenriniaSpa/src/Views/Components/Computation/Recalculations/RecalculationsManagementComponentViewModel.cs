/*
 * Drives a three-level editor: the selected recalculation lists its formulas, and the selected
 * formula lists its conditions and actions. Every list is read from a shared state service and
 * filtered by parent Id. Setting a selection through its property clears the lower selections and
 * starts a reload of the level below, so the lists follow the selection chain from top to bottom.
 * Copies go through the RPC clients, then reset the affected shared states and reload. Deletes,
 * toggles and reorders go through the shared state services, and a reorder swaps the Priority of
 * two neighbouring entries.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Gallerio.Zenrinia.Util;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Rpc.Recalculations.Recalculation;
using Zenrinia.Spa.Rpc.Recalculations.RecalculationAction;
using Zenrinia.Spa.Rpc.Recalculations.RecalculationCondition;
using Zenrinia.Spa.Rpc.Recalculations.RecalculationFormula;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Recalculations;
using Zenrinia.Spa.Views.Components.Computation.RecalculationActions;
using Zenrinia.Spa.Views.Components.Computation.RecalculationConditions;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Computation.Recalculations
{
    public class RecalculationsManagementComponentViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing fields for the four selections. The property setters below add reloads and
        /// clearing around them, so assigning a field directly skips that cascade.
        /// </summary>
        private Recalculation2? _selectedRecalculation;
        public RecalculationFormula2? _selectedRecalculationFormula;
        public RecalculationAction2? _selectedRecalculationAction;
        public RecalculationCondition2? _selectedRecalculationCondition;
        // ------------------------------------------------------------------------------
        private readonly IAppCommonsService _commons;
        /// <summary>
        /// Each shared state service supplies a full entity list through GetEntitiesAsync, which
        /// the load methods filter by parent Id. Delete, save and reset calls also go through these
        /// services.
        /// </summary>
        private readonly RecalculationsSharedStateService _recalculationsSharedState;
        private readonly RecalculationFormulasSharedStateService _recalculationFormulasSharedState;
        private readonly RecalculationConditionsSharedStateService _recalculationConditionsSharedState;
        private readonly RecalculationActionsSharedStateService _recalculationActionsSharedState;
        /// <summary>
        /// Used only to fill BaseVoices on the action edit model.
        /// </summary>
        private readonly BaseVoicesSharedStateService _baseVoicesState;
        // ------------------------------------------------------------------------------
        private readonly IRecalculationRpc _recalculationRpc;
        private readonly IRecalculationActionRpc _recalculationActionRpc;
        private readonly IRecalculationConditionRpc _recalculationConditionRpc;
        private readonly IRecalculationFormulaRpc _recalculationFormulaRpc;
        // ------------------------------------------------------------------------------
        public List<Recalculation2> Recalculations { get; set; } = new List<Recalculation2>();
        /// <summary>
        /// Rebuilt from the entity each time a non-null condition is selected (the action model
        /// likewise for actions). Selecting null leaves the previous model in place.
        /// </summary>
        public RecalculationConditionEditDialogModel RecalculationConditionModel { get; set; } = new RecalculationConditionEditDialogModel();
        public RecalculationActionEditDialogModel RecalculationActionModel { get; set; } = new RecalculationActionEditDialogModel();
        /// <summary>
        /// Children of the current selection: the formulas of the selected recalculation, and the
        /// conditions and actions of the selected formula. After each load they are held sorted by
        /// Priority.
        /// </summary>
        public List<RecalculationFormula2> CurrentRecalculationFormulas { get; set; } = new List<RecalculationFormula2>();
        public List<RecalculationCondition2> CurrentRecalculationConditions { get; set; } = new List<RecalculationCondition2>();
        public List<RecalculationAction2> CurrentRecalculationActions { get; set; } = new List<RecalculationAction2>();



        /// <summary>
        /// Only stores the injected services; the first load happens in OnInitAsync.
        /// </summary>
        public RecalculationsManagementComponentViewModel(IAppCommonsService commons, BaseVoicesSharedStateService baseVoicesState, RecalculationsSharedStateService recalculationsSharedState,
            RecalculationFormulasSharedStateService recalculationFormulasSharedState, RecalculationConditionsSharedStateService recalculationConditionsSharedState, RecalculationActionsSharedStateService recalculationActionsSharedState,
            IRecalculationRpc recalculationRpc, IRecalculationActionRpc recalculationActionRpc, IRecalculationConditionRpc recalculationConditionRpc, IRecalculationFormulaRpc recalculationFormulaRpc)
        {
            _commons = commons;
            _baseVoicesState = baseVoicesState;

            _recalculationsSharedState = recalculationsSharedState;
            _recalculationFormulasSharedState = recalculationFormulasSharedState;
            _recalculationConditionsSharedState = recalculationConditionsSharedState;
            _recalculationActionsSharedState = recalculationActionsSharedState;

            _recalculationRpc = recalculationRpc;
            _recalculationActionRpc = recalculationActionRpc;
            _recalculationConditionRpc = recalculationConditionRpc;
            _recalculationFormulaRpc = recalculationFormulaRpc;
        }
        // ------------------------------------------------------------------------------
        public Recalculation2? SelectedRecalculation
        {
            get { return _selectedRecalculation; }
            set
            {
                // Compares by Id, not by reference. Switching from an object with Id 5 to another
                // object with Id 5 only swaps the stored reference, while 5 to 7, or null to 5,
                // triggers the reload.
                var notify = value?.Id != _selectedRecalculation?.Id;
                _selectedRecalculation = value;
                if (notify)
                {
                    // Started without await because a setter cannot await. The load clears
                    // CurrentRecalculationFormulas before its first await, and the rest completes
                    // later.
                    _ = LoadCurrentRecalculationFormulasAsync();
                    // If a formula was selected, clearing it runs that setter's own cascade, which
                    // reloads conditions and actions against a null formula and so leaves both
                    // lists empty.
                    SelectedRecalculationFormula = null;
                }
            }
        }
        public RecalculationFormula2? SelectedRecalculationFormula
        {
            get { return _selectedRecalculationFormula; }
            set
            {
                var notify = value?.Id != _selectedRecalculationFormula?.Id;
                _selectedRecalculationFormula = value;
                if (notify)
                {
                    // Started without await; with a null formula, both loads clear their lists and
                    // return before fetching.
                    _ = LoadCurrentRecalculationConditionsAndActionsAsync();
                    // The action and condition selections are reset only when the formula Id
                    // actually changes.
                    SelectedRecalculationAction = null;
                    SelectedRecalculationCondition = null;
                }
            }
        }
        public RecalculationCondition2? SelectedRecalculationCondition
        {
            get { return _selectedRecalculationCondition; }
            set
            {
                _selectedRecalculationCondition = value;
                // A null selection keeps the last edit model, so the dialog model can still
                // describe the previously selected condition.
                if (value != null)
                    RecalculationConditionModel = new RecalculationConditionEditDialogModel(value);
            }
        }
        public RecalculationAction2? SelectedRecalculationAction
        {
            get { return _selectedRecalculationAction; }
            set
            {
                _selectedRecalculationAction = value;
                // UpdateRecalculationActionModel is async void, so this setter returns before the
                // base voices are filled in.
                UpdateRecalculationActionModel();
            }
        }
        // ------------------------------------------------------------------------------
        protected override async Task OnInitAsync()
        {
            // Only the top list is loaded here; the formula, condition and action lists fill in as
            // selections are made.
            await LoadRecalculationsAsync();
        }
        // ------------------------------------------------------------------------------
        public static string GetRecalculationFormulaDescription(RecalculationFormula2 entity)
        {
            // Priority 3 with description "A" renders as "[03] A". The 00 format pads to at least
            // two digits, so 125 stays "[125]".
            return $"[{entity.Priority:00}] {entity.Description}";
        }
        public static string GetRecalculationConditionDescription(RecalculationCondition2 entity)
        {
            return $"[{entity.Priority:00}] {entity.Description}";
        }
        public static string GetRecalculationActionDescription(RecalculationAction2 entity)
        {
            return $"[{entity.Priority:00}] {entity.Description}";
        }
        // ------------------------------------------------------------------------------
        public async Task CopySelectedRecalculationAsync()
        {
            if (SelectedRecalculation == null) return;
            // The copy's description is the source description, a space and the Commons_CopyMark
            // string. The call's result is not used, and the copy is not selected afterwards.
            await _recalculationRpc.CopyRecalculationAsync(SelectedRecalculation.Id,
                SelectedRecalculation.Description + " " + AppStrings.Commons_CopyMark);
            // ---------------------
            await _recalculationsSharedState.ResetStateAsync();
            // All four shared states are reset before the reload reads from them. The formula,
            // action and condition states are read again only when a selection triggers their
            // loads.
            await _recalculationFormulasSharedState.ResetStateAsync();
            await _recalculationActionsSharedState.ResetStateAsync();
            await _recalculationConditionsSharedState.ResetStateAsync();
            // ---------------------
            await LoadRecalculationsAsync();
        }
        public async Task CopySelectedRecalculationFormulaAsync()
        {
            // Copies the selected formula and reloads only the formula list; the conditions,
            // actions and current selection stay as they are.
            if (SelectedRecalculationFormula == null) return;
            await _recalculationFormulaRpc.CopyRecalculationFormulaAsync(SelectedRecalculationFormula.Id,
                SelectedRecalculationFormula.Description + " " + AppStrings.Commons_CopyMark);
            // ---------------------
            await _recalculationFormulasSharedState.ResetStateAsync();
            // Actions and conditions are reset along with formulas, though only formulas are
            // reloaded right away.
            await _recalculationActionsSharedState.ResetStateAsync();
            await _recalculationConditionsSharedState.ResetStateAsync();
            // ---------------------
            await LoadCurrentRecalculationFormulasAsync();
        }
        public async Task CopySelectedRecalculationActionAsync()
        {
            // Copying an action resets and reloads only the action list; the condition copy below
            // does the same for conditions.
            if (SelectedRecalculationAction == null) return;
            await _recalculationActionRpc.CopyRecalculationActionAsync(SelectedRecalculationAction.Id,
                SelectedRecalculationAction.Description + " " + AppStrings.Commons_CopyMark);
            // ---------------------
            await _recalculationActionsSharedState.ResetStateAsync();
            // ---------------------
            await LoadCurrentRecalculationActionsAsync();
        }
        public async Task CopySelectedRecalculationConditionAsync()
        {
            if (SelectedRecalculationCondition == null) return;
            await _recalculationConditionRpc.CopyRecalculationConditionAsync(SelectedRecalculationCondition.Id,
                SelectedRecalculationCondition.Description + " " + AppStrings.Commons_CopyMark);
            // ---------------------
            await _recalculationConditionsSharedState.ResetStateAsync();
            // ---------------------
            await LoadCurrentRecalculationConditionsAsync();
        }
        // ------------------------------------------------------------------------------
        public async Task CurrentRecalculationConditionMoveUpAsync()
        {
            // Swaps Priority with the entry just above. For example, with priorities [1, 4, 7] and
            // index 2 selected, the neighbour gets 7 and the selection gets 4, so the
            // Priority-sorted reload shows the selection at index 1.
            if (SelectedRecalculationCondition == null || CurrentRecalculationConditions == null) return;
            var firstPosition = SelectedRecalculationCondition;
            var secondPositionIndex = UtilModel.GetEntityIndexInCollection(firstPosition, CurrentRecalculationConditions);
            // A null index ends the move, and so does index 0, which has no entry above it.
            if (secondPositionIndex == null || secondPositionIndex < 1) return;
            var secondPosition = CurrentRecalculationConditions[secondPositionIndex.Value - 1];
            // The earlier entry is passed first. The swap is symmetric, so argument order only
            // decides which save runs first.
            await RecalculationConditionSwitchPriorityAsync(secondPosition, firstPosition);
        }
        public async Task CurrentRecalculationConditionMoveDownAsync()
        {
            // Mirrors move up, using the entry just below.
            if (SelectedRecalculationCondition == null || CurrentRecalculationConditions == null) return;
            var firstPosition = SelectedRecalculationCondition;
            var firstPositionIndex = UtilModel.GetEntityIndexInCollection(firstPosition, CurrentRecalculationConditions);
            if (firstPositionIndex == null) return;
            var secondPositionIndex = firstPositionIndex.Value + 1;
            // With 3 entries and the selection at index 2, the next index is 3, and 3 <= 3 ends
            // the move, so the last entry never moves down.
            if (CurrentRecalculationConditions.Count <= secondPositionIndex) return;
            var secondPosition = CurrentRecalculationConditions[secondPositionIndex];
            await RecalculationConditionSwitchPriorityAsync(firstPosition, secondPosition);
        }
        public async Task CurrentRecalculationActionMoveUpAsync()
        {
            // Same move-up logic as for conditions, applied to the action list.
            if (SelectedRecalculationAction == null || CurrentRecalculationActions == null) return;
            var firstPosition = SelectedRecalculationAction;
            var secondPositionIndex = UtilModel.GetEntityIndexInCollection(firstPosition, CurrentRecalculationActions);
            if (secondPositionIndex == null || secondPositionIndex < 1) return;
            var secondPosition = CurrentRecalculationActions[secondPositionIndex.Value - 1];
            await RecalculationActionSwitchPriorityAsync(secondPosition, firstPosition);
        }
        public async Task CurrentRecalculationActionMoveDownAsync()
        {
            // Same move-down bounds check as for conditions: the last action stays in place.
            if (SelectedRecalculationAction == null || CurrentRecalculationActions == null) return;
            var firstPosition = SelectedRecalculationAction;
            var firstPositionIndex = UtilModel.GetEntityIndexInCollection(firstPosition, CurrentRecalculationActions);
            if (firstPositionIndex == null) return;
            var secondPositionIndex = firstPositionIndex.Value + 1;
            if (CurrentRecalculationActions.Count <= secondPositionIndex) return;
            var secondPosition = CurrentRecalculationActions[secondPositionIndex];
            await RecalculationActionSwitchPriorityAsync(firstPosition, secondPosition);
        }
        public async Task CurrentRecalculationFormulaMoveUpAsync()
        {
            // Same move-up logic applied to formulas, which LoadCurrentRecalculationFormulasAsync
            // keeps sorted by Priority.
            if (SelectedRecalculationFormula == null || CurrentRecalculationFormulas == null) return;
            var firstPosition = SelectedRecalculationFormula;
            var secondPositionIndex = UtilModel.GetEntityIndexInCollection(firstPosition, CurrentRecalculationFormulas);
            if (secondPositionIndex == null || secondPositionIndex < 1) return;
            var secondPosition = CurrentRecalculationFormulas[secondPositionIndex.Value - 1];
            // If both entries share a Priority, the swap writes back the same values and the
            // displayed order doesn't change.
            await RecalculationFormulaSwitchPriorityAsync(secondPosition, firstPosition);
        }
        public async Task CurrentRecalculationFormulaMoveDownAsync()
        {
            // Move down for formulas; index 0 of 3 moves to index 1, while index 2 of 3 returns
            // early.
            if (SelectedRecalculationFormula == null || CurrentRecalculationFormulas == null) return;
            var firstPosition = SelectedRecalculationFormula;
            var firstPositionIndex = UtilModel.GetEntityIndexInCollection(firstPosition, CurrentRecalculationFormulas);
            if (firstPositionIndex == null) return;
            var secondPositionIndex = firstPositionIndex.Value + 1;
            if (CurrentRecalculationFormulas.Count <= secondPositionIndex) return;
            var secondPosition = CurrentRecalculationFormulas[secondPositionIndex];
            await RecalculationFormulaSwitchPriorityAsync(firstPosition, secondPosition);
        }
        public async Task CurrentRecalculationFormulaToggleDisabledAsync()
        {
            // Flips Disabled on the selected object itself before saving, so any list holding that
            // same object shows the new value without a reload.
            if (SelectedRecalculationFormula == null) return;
            var formula = SelectedRecalculationFormula;
            formula.Disabled = !formula.Disabled;
            // Saved through the shared state; nothing is reloaded afterwards.
            await _recalculationFormulasSharedState.SaveEntityAsync(formula);
        }
        public async Task CurrentRecalculationActionToggleDisableAsync()
        {
            if (SelectedRecalculationAction == null) return;
            var action = SelectedRecalculationAction;
            action.Disabled = !action.Disabled;
            await _recalculationActionsSharedState.SaveEntityAsync(action);
        }
        // ------------------------------------------------------------------------------
        public async Task DeleteRecalculationAsync(long idRecalculation)
        {
            // Deletes first, then clears a matching selection, then reloads. Clearing the
            // selection runs the setter cascade, which empties the formula list and nulls the
            // formula selection.
            await _recalculationsSharedState.DeleteEntityAsync(idRecalculation);
            // Deleting an entry that isn't selected leaves the selection untouched.
            if (SelectedRecalculation?.Id == idRecalculation) SelectedRecalculation = null;
            await LoadRecalculationsAsync();
        }
        public async Task DeleteRecalculationFormulaAsync(long idRecalculationFormula)
        {
            await _recalculationFormulasSharedState.DeleteEntityAsync(idRecalculationFormula);
            // Clearing the formula selection here also empties the condition and action lists
            // through the setter.
            if (SelectedRecalculationFormula?.Id == idRecalculationFormula) SelectedRecalculationFormula = null;
            await LoadCurrentRecalculationFormulasAsync();
        }
        public async Task DeleteRecalculationActionAsync(long idRecalculationAction)
        {
            await _recalculationActionsSharedState.DeleteEntityAsync(idRecalculationAction);
            if (SelectedRecalculationAction?.Id == idRecalculationAction) SelectedRecalculationAction = null;
            await LoadCurrentRecalculationActionsAsync();
        }
        public async Task DeleteRecalculationConditionAsync(long idRecalculationCondition)
        {
            await _recalculationConditionsSharedState.DeleteEntityAsync(idRecalculationCondition);
            if (SelectedRecalculationCondition?.Id == idRecalculationCondition) SelectedRecalculationCondition = null;
            await LoadCurrentRecalculationConditionsAsync();
        }
        // ------------------------------------------------------------------------------
        public async Task LoadRecalculationsAsync()
        {
            // The existing list is cleared before the fetch, so a fetch that throws leaves it
            // empty rather than stale. Code holding the old reference sees it emptied, while the
            // refilled data goes into a new list.
            Recalculations.Clear();
            // The fetch, assignment and sort run inside the facade wrapper with the LoadingData
            // operation type.
            await _commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                var items = await _recalculationsSharedState.GetEntitiesAsync();
                Recalculations = items.ToList();
                SortRecalculations();
            }, null);
            NotifyDataChanged();
        }
        public async Task LoadCurrentRecalculationFormulasAsync(bool resetState = false)
        {
            // The list is cleared before the null check. With no selected recalculation it stays
            // empty, and the method returns without calling NotifyDataChanged.
            CurrentRecalculationFormulas.Clear();
            // When resetState is true, the formula shared state is reset before fetching; every
            // call in this class uses the default false.
            if (resetState) await _recalculationFormulasSharedState.ResetStateAsync();
            if (SelectedRecalculation == null) return;
            await _commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                var items = await _recalculationFormulasSharedState.GetEntitiesAsync();
                // SelectedRecalculation is read after the fetch completes, so the filter uses
                // whichever recalculation is selected at that moment.
                CurrentRecalculationFormulas = items.Where(o => o.IdRecalculation == SelectedRecalculation.Id).ToList();
                // Sorting by Priority keeps the move up and move down index arithmetic in step
                // with the displayed order.
                SortRecalculationFormulas();
            }, null);
            NotifyDataChanged();
        }
        public async Task LoadCurrentRecalculationConditionsAndActionsAsync(bool resetState = false)
        {
            // Conditions load fully before actions start, and both receive the same resetState.
            await LoadCurrentRecalculationConditionsAsync(resetState);
            await LoadCurrentRecalculationActionsAsync(resetState);
        }
        public async Task LoadCurrentRecalculationActionsAsync(bool resetState = false)
        {
            // Same pattern as the formula load, keyed on the selected formula and sorted inline by
            // Priority.
            CurrentRecalculationActions.Clear();
            if (resetState) await _recalculationActionsSharedState.ResetStateAsync();
            if (SelectedRecalculationFormula == null) return;
            await _commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                var items = await _recalculationActionsSharedState.GetEntitiesAsync();
                CurrentRecalculationActions = items.Where(o => o.IdRecalculationFormula == SelectedRecalculationFormula.Id)
                    .OrderBy(o => o.Priority).ToList();
            }, null);
            NotifyDataChanged();
        }
        public async Task LoadCurrentRecalculationConditionsAsync(bool resetState = false)
        {
            // Mirrors the action load for conditions; without a selected formula, the list stays
            // empty.
            CurrentRecalculationConditions.Clear();
            if (resetState) await _recalculationConditionsSharedState.ResetStateAsync();
            if (SelectedRecalculationFormula == null) return;
            await _commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                var items = await _recalculationConditionsSharedState.GetEntitiesAsync();
                CurrentRecalculationConditions = items.Where(o => o.IdRecalculationFormula == SelectedRecalculationFormula.Id)
                    .OrderBy(o => o.Priority).ToList();
            }, null);
            NotifyDataChanged();
        }
        // ------------------------------------------------------------------------------
        private async void UpdateRecalculationActionModel()
        {
            // Runs from the SelectedRecalculationAction setter; a null action leaves the current
            // model unchanged.
            if (_selectedRecalculationAction == null) return;
            // The new model is assigned before the base voices load, so it is visible at once and
            // BaseVoices is filled in later.
            RecalculationActionModel = new RecalculationActionEditDialogModel(_selectedRecalculationAction);
            await _commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                var baseVoices = await _baseVoicesState.GetEntitiesAsync();
                // The property is read when the load finishes, so if another action was selected
                // in the meantime, the voices go onto the newer model.
                RecalculationActionModel.BaseVoices = baseVoices.ToValueLabels(false);
            }, null);
        }
        // ------------------------------------------------------------------------------
        private void SortRecalculations()
        {
            // Ordered by Description, unlike the child lists, which use Priority. OrderBy is
            // stable, so equal descriptions keep their fetched order.
            Recalculations = Recalculations.OrderBy(o => o.Description).ToList();
        }
        private void SortRecalculationFormulas()
        {
            // Builds a new sorted list rather than sorting in place, so earlier references keep
            // the old order.
            CurrentRecalculationFormulas = CurrentRecalculationFormulas.OrderBy(o => o.Priority).ToList();
        }
        private void SortRecalculationConditions()
        {
            CurrentRecalculationConditions = CurrentRecalculationConditions.OrderBy(o => o.Priority).ToList();
        }
        private void SortRecalculationActions()
        {
            CurrentRecalculationActions = CurrentRecalculationActions.OrderBy(o => o.Priority).ToList();
        }
        // ------------------------------------------------------------------------------
        private void ClearConditionsAndActions()
        {
            // Both assignments go through the setters, and the lists are then cleared in place.
            SelectedRecalculationAction = null;
            SelectedRecalculationCondition = null;
            CurrentRecalculationConditions.Clear();
            CurrentRecalculationActions.Clear();
        }
        private void ClearFormulas()
        {
            ClearConditionsAndActions();
            // Nulling the formula through the setter also starts a conditions and actions reload
            // when a formula was selected. That reload only clears lists, since no formula
            // remains.
            SelectedRecalculationFormula = null;
            CurrentRecalculationFormulas.Clear();
        }
        // ------------------------------------------------------------------------------
        private async Task RecalculationFormulaSwitchPriorityAsync(RecalculationFormula2 firstEntity, RecalculationFormula2 secondEntity)
        {
            // Both priorities are captured before either is written, so the swap is exact: 4 and 7
            // become 7 and 4.
            var firstEntityPriority = firstEntity.Priority;
            var secondEntityPriority = secondEntity.Priority;
            firstEntity.Priority = secondEntityPriority;
            secondEntity.Priority = firstEntityPriority;
            // The swap is applied to the objects before saving, so if a save throws, the objects
            // still carry the swapped values. The reset in catch runs before the reload in
            // finally.
            try
            {
                await _recalculationFormulasSharedState.SaveEntityAsync(firstEntity);
                await _recalculationFormulasSharedState.SaveEntityAsync(secondEntity);
            }
            catch
            {
                await _recalculationFormulasSharedState.ResetStateAsync();
                // The exception is rethrown after the reset, and finally reloads the list on both
                // success and failure.
                throw;
            }
            finally
            {
                await LoadCurrentRecalculationFormulasAsync();
            }
        }
        /// <summary>
        /// Same swap, save, reset and reload sequence, for actions.
        /// </summary>
        private async Task RecalculationActionSwitchPriorityAsync(RecalculationAction2 firstEntity, RecalculationAction2 secondEntity)
        {
            var firstEntityPriority = firstEntity.Priority;
            var secondEntityPriority = secondEntity.Priority;
            firstEntity.Priority = secondEntityPriority;
            secondEntity.Priority = firstEntityPriority;
            try
            {
                await _recalculationActionsSharedState.SaveEntityAsync(firstEntity);
                await _recalculationActionsSharedState.SaveEntityAsync(secondEntity);
            }
            catch
            {
                await _recalculationActionsSharedState.ResetStateAsync();
                throw;
            }
            finally
            {
                await LoadCurrentRecalculationActionsAsync();
            }
        }
        /// <summary>
        /// Same swap, save, reset and reload sequence, for conditions.
        /// </summary>
        private async Task RecalculationConditionSwitchPriorityAsync(RecalculationCondition2 firstEntity, RecalculationCondition2 secondEntity)
        {
            var firstEntityPriority = firstEntity.Priority;
            var secondEntityPriority = secondEntity.Priority;
            firstEntity.Priority = secondEntityPriority;
            secondEntity.Priority = firstEntityPriority;
            try
            {
                await _recalculationConditionsSharedState.SaveEntityAsync(firstEntity);
                await _recalculationConditionsSharedState.SaveEntityAsync(secondEntity);
            }
            catch
            {
                await _recalculationConditionsSharedState.ResetStateAsync();
                throw;
            }
            finally
            {
                await LoadCurrentRecalculationConditionsAsync();
            }
        }
        // ------------------------------------------------------------------------------
    }
}
