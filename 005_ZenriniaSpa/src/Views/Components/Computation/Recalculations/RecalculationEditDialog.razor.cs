using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using System;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Recalculations;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Computation.Recalculations {
    /// <summary>
    /// Recalculation creation and editing modal dialog.
    /// </summary>
    public partial class RecalculationEditDialog {
        [Inject] private ApplicationStateFacadeService ApplicationStateFacade { get; set; }
        [Inject] private IdProviderService IdProvider { get; set; }
        [Inject] private ICommonsJsInterop CommonsJs { get; set; }
        [Inject] private RecalculationsSharedStateService RecalculationsState { get; set; }
        [Inject] private GlobalDialogsStateService GlobalDialogsState { get; set; }

        /// <summary>
        /// Indicates if the dialog is visible.
        /// </summary>
        private bool IsVisible { get; set; }

        /// <summary>
        /// Existing or new recalculation being created/edited.
        /// </summary>
        private RecalculationEditDialogModel Model { get; set; } = new();

        /// <summary>
        /// Validator.
        /// </summary>
        AsFluentValidator Validator { get; set; }

        /// <summary>
        /// Callback to inform dialog caller that it has been closed.
        /// </summary>
        private Action<DialogClosedResult, Recalculation2> _closedCallback;

        /// <summary>
        /// Indicates if the default control focus has been initialized for rendering.
        /// </summary>
        private bool _defaultFocusSet;

        protected override void OnAfterRender(bool firstRender) {
            base.OnAfterRender(firstRender);

            // The flag is cleared only by Show, so focus is requested once per opening and later
            // re-renders do not steal it back from the field the user is in.
            if (!_defaultFocusSet) {
                _defaultFocusSet = true;

                // Set default control focus on first render.
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("description"), true);
            }
        }

        /// <summary>
        /// User confirms changes in the dialog.
        /// </summary>
        private async void ConfirmDialog() {
            // Validation runs first so an invalid description, including a duplicate name, never
            // reaches the save call.
            if (!await Validator.ValidateAsync()) {
                return;
            }

            // A non-null result means the save failed and was handled by the facade, so the dialog
            // stays open with the user's input intact.
            if (await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                async () => {
                    // The model takes the saved entity, so the caller's callback receives the
                    // stored version rather than the edited input.
                    Model.Recalculation = await RecalculationsState.SaveEntityAsync(Model.Recalculation);
                }) != null) {

                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        /// <summary>
        /// User cancels the dialog.
        /// </summary>
        private void CancelDialog() {
            // With no modified fields there is nothing to lose, so the dialog closes without
            // asking.
            if (!Validator.Context.IsModified()) {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            // Close happens only from the confirmation callback, so declining leaves the dialog
            // open and the edits untouched.
            GlobalDialogsState.ShowConfirmUnsavedChanges(() => {
                CloseAndNotify(DialogClosedResult.Cancel);
            });
        }

        /// <summary>
        /// Close dialog and notify caller with the result.
        /// </summary>
        /// <param name="result">Action performed by the user.</param>
        private void CloseAndNotify(DialogClosedResult result) {
            // Hide runs before the callback, so a caller that immediately calls Show again is not
            // overridden by this close.
            Hide();

            _closedCallback?.Invoke(result, Model.Recalculation);
        }

        /// <summary>
        /// Force-hides the modal.
        /// </summary>
        private void Hide() {
            IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// Show dialog for adding or editing an recalculation.
        /// </summary>
        /// <param name="recalculation">Existing or new recalculation.</param>
        /// <param name="closedCallback">Callback to inform dialog caller that it has been closed.</param>
        public void Show(Recalculation2 recalculation, Action<DialogClosedResult, Recalculation2> closedCallback = null) {
            // Resetting the flag and the id provider makes the next render focus the description
            // field under freshly generated element ids.
            _defaultFocusSet = false;
            IdProvider.Reset();

            // A fresh model replaces any state left from a previous opening, including one that
            // was cancelled.
            Model = new RecalculationEditDialogModel(recalculation);
            _closedCallback = closedCallback;
            IsVisible = true;

            StateHasChanged();
        }
    }
}
