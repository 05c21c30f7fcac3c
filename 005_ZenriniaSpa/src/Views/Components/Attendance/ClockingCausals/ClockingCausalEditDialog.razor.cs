/*
 * Runs a modal edit form for a ClockingCausal2 record. Show loads base voices and reclassification
 * schemas as value-label lists, builds a fresh model, resets the generated ids and the focus flag,
 * and makes the dialog visible; the first render after that focuses the code input. Confirm
 * validates and saves through the shared state inside the application's wait-and-catch wrapper,
 * while cancel closes directly or after an unsaved-changes prompt. Both paths end in
 * CloseAndNotify, which hides the dialog before calling the stored listener.
 */
using System;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.ClockingCausals
{
    public partial class ClockingCausalEditDialog : ComponentBase
    {
        #region Private fields

        #region Services

        [Inject]
        private IAppCommonsService AppCommons { get; set; }
        [Inject]
        private IdProviderService IdProvider { get; set; }
        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }
        [Inject]
        private ClockingCausalsSharedStateService ClockingCausalsState { get; set; }
        [Inject]
        private BaseVoicesSharedStateService BaseVoicesState { get; set; }
        [Inject]
        private ReclassificationSchemasSharedStateService ReclassificationSchemas { get; set; }

        #endregion

        #endregion

        #region Rendering

        private bool IsVisible { get; set; }

        #endregion

        #region Rendering state

        /// <summary>
        /// Cleared by Show and set on the next render, so focus moves only once per opening rather
        /// than on every re-render.
        /// </summary>
        private bool _defaultFocusSet;

        #endregion

        /// <summary>The listener notified when the dialog is closed.</summary>
        private Action<DialogClosedResult, ClockingCausal2> _closedCallback;

        private ClockingCausalEditDialogModel Model { get; set; } = new();
        private AsFluentValidator Validator { get; set; }

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                // Builds a CSS id selector from the provider's id for the "code" key.
                CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("code")}");
            }
        }

        private async void ConfirmDialog()
        {
            if (!await Validator.ValidateAsync())
            {
                // Validation errors
                return;
            }

            // A non-null result means the wrapper caught a failure, so the dialog stays open with
            // the user's edits kept.
            var result = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                await ClockingCausalsState.SaveEntityAsync(Model.ClockingCausal);
            });

            if (result != null)
            {
                // Save error
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // With no edits the dialog closes at once; otherwise closing waits until the user
            // agrees in the global prompt to discard changes.
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
            }
            else
            {
                AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
                    () => CloseAndNotify(DialogClosedResult.Cancel)
                );
            }
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            // The record is passed even on Cancel; the null check is needed because Show makes the
            // listener optional.
            _closedCallback?.Invoke(result, Model.ClockingCausal);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        public async void Show(ClockingCausal2 clockingCausal, Action<DialogClosedResult, ClockingCausal2> closedCallback = null)
        {
            _defaultFocusSet = false;
            // Reset together with the focus flag so each opening starts with fresh ids.
            IdProvider.Reset();

            var baseVoices = (await BaseVoicesState.GetEntitiesAsync()).ToValueLabels();
            var reclassificationSchemas = (await ReclassificationSchemas.GetEntitiesAsync()).ToValueLabels();
            // The model is replaced only after both lookups finish, so the previous model stays
            // bound while they load.
            Model = new ClockingCausalEditDialogModel(clockingCausal, baseVoices, reclassificationSchemas);
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }
    }
}
