/*
 * Runs a Blazor dialog for editing a timetables group. The caller invokes Show with the group and
 * its items, which rebuilds the model from shared-state lists and makes the dialog visible; after
 * the next render, focus moves to the name input once. The user adds timetables from a selection
 * or removes grid rows. Confirming validates, saves through the groups shared state and closes
 * with Saved. Cancelling closes at once, or asks for confirmation if the validation context
 * reports edits; either way the stored callback receives the result and the model's group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.TimetablesGroups
{
    public partial class TimetablesGroupEditDialog : ComponentBase
    {
        // Vars

        private TimetablesGroupEditDialogModel Model { set; get; } = new();
        /// <summary>
        /// Replaced on each Show and may be null, so CloseAndNotify invokes it conditionally.
        /// </summary>
        private Action<DialogClosedResult, TimetablesGroup2> _closedCallback;

        /// <summary>
        /// Cleared in Show so that OnAfterRender focuses the name input once per showing, not on
        /// every render.
        /// </summary>
        private bool _defaultFocusSet;

        // Inject

        [Inject]
        private IAppCommonsService AppCommons { set; get; }

        [Inject]
        private IdProviderService IdProvider { set; get; }

        [Inject]
        private ICommonsJsInterop CommonsJs { set; get; }

        [Inject]
        private TimetablesSharedStateService TimetablesState { set; get; }

        [Inject]
        private CustomComputationProfilesSharedStateService CustomComputationProfilesState { set; get; }

        [Inject]
        private TimetablesGroupsSharedStateService TimetablesGroupsState { set; get; }

        // State

        private bool IsVisible { set; get; }

        private AsFluentValidator Validator { set; get; }
        private AsSimpleGrid<LongValueLabel> TimetablesGrid { set; get; }

        // Public

        public async void Show(TimetablesGroup2 timetablesGroup, IEnumerable<TimetablesGroupItem2> timetablesGroupItems,
            Action<DialogClosedResult, TimetablesGroup2> closedCallback = null)
        {
            _defaultFocusSet = false;

            IdProvider.Reset();
            await SetupModelAsync(timetablesGroup, timetablesGroupItems);

            // Assigned only after setup completes; if setup throws, the dialog stays hidden and no
            // callback is stored.
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }

        // Events

        protected override void OnAfterRender(bool firstRender)
        {
            // The flag is set before the JavaScript call, so later renders skip the focus request.
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
            }
        }

        private void HandleDeleteTimetableButtonClicked()
        {
            var selectedItem = TimetablesGrid.SelectedItem;

            if (selectedItem != null)
                TimetablesGrid.RemoveItem(selectedItem);
        }

        private void HandleAddTimetableButtonClicked()
        {
            // With nothing chosen in the selection, the add button does nothing.
            if (Model.IdSelectedTimetable == null)
                return;

            var idTimetable = Model.IdSelectedTimetable.Value;

            // The selection is cleared before the duplicate check, so it resets even when the
            // timetable is already listed.
            Model.IdSelectedTimetable = null;

            // Duplicates are checked against the grid's items; adding id 7 a second time returns
            // here.
            if (TimetablesGrid.Items.Any(o => o.Value == idTimetable))
                return;

            // Single throws unless exactly one entry in Model.Timetables has this id.
            var timetableToAdd = Model.Timetables.Where(o => o.Value == idTimetable).Single();
            var selectedTimetables = Model.SelectedTimetables.ToList();

            selectedTimetables.Add(timetableToAdd);

            // A new array, re-sorted by label, replaces the old one instead of being modified in
            // place.
            Model.SelectedTimetables = selectedTimetables
                .OrderBy(o => o.Label)
                .ToArray();
        }

        private async void ConfirmDialog()
        {
            // Validar

            if (!await Validator.ValidateAsync())
                return;

            // The dialog closes only when the wrapper returns null; any other result leaves it
            // open.
            var loading = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                await SaveTimetablesGroupAsync();
            }, null);

            if (loading != null)
                return;

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // Advertir si se ha modificado

            if (!Validator.Context.IsModified())
            {
                // With no edits, the dialog closes without asking.
                CloseAndNotify(DialogClosedResult.Cancel);

                return;
            }

            // Accepting the warning closes with Cancel; no action is passed for declining.
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
                () => CloseAndNotify(DialogClosedResult.Cancel),
                null);
        }

        // Private

        private async Task SaveTimetablesGroupAsync()
        {
            // Items follow label order with the group's id attached; selected entries labelled "B"
            // (id 2) and "A" (id 5) produce items for 5, then 2.
            var timetablesGroupItems = Model.SelectedTimetables
                .OrderBy(o => o.Label)
                .Select(o => o.Value.Value)
                .ToArray()
                .Select(id => new TimetablesGroupItem2()
                {
                    IdTimetable = id,
                    IdTimetablesGroup = Model.TimetablesGroup.Id
                })
                .ToArray();

            // The group entity and its full item list are saved in one call.
            await TimetablesGroupsState.SaveEntityAsync(Model.TimetablesGroup, timetablesGroupItems);
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            // Hidden before the callback runs, so the callback sees a closed dialog.
            Hide();

            _closedCallback?.Invoke(result, Model.TimetablesGroup);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        private async Task SetupModelAsync(TimetablesGroup2 timetablesGroup, IEnumerable<TimetablesGroupItem2> timetablesGroupItems)
        {
            // A fresh model replaces the previous one, discarding any earlier edits.
            Model = new TimetablesGroupEditDialogModel(timetablesGroup, timetablesGroupItems);

            // Establecer lista de perfiles de cálculo personalizado
            {
                var customComputationProfiles = await CustomComputationProfilesState.GetEntitiesAsync();

                Model.CustomComputationProfiles = customComputationProfiles.ToValueLabels();
            }

            // Establecer lista de horarios
            {
                var timetables = await TimetablesState.GetEntitiesAsync();
                var values = timetables.ToValueLabels(false);

                Model.Timetables = values;
                // ToDictionary throws if two timetables share an id.
                Model.TimetablesById = timetables.ToDictionary(o => o.Id);

                // Item ids with no matching timetable are silently left out of the selection.
                var idSelectedTimetables = timetablesGroupItems.Select(o => o.IdTimetable).ToArray();

                var selectedTimetables = values
                    .Where(o => idSelectedTimetables.Contains(o.Value.Value))
                    .OrderBy(o => o.Label)
                    .ToArray();
                
                // The selected entries are the same instances held in Model.Timetables.
                Model.SelectedTimetables = selectedTimetables;
            }
        }

    }
}
