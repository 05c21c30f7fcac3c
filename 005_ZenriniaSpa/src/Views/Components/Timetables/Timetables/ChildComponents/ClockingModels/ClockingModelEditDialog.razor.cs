/*
 * A modal dialog for editing one clocking model. Show wraps the passed model in a fresh edit
 * model, stores the caller's callback, resets the id provider and focus flag, and makes the dialog
 * visible. The first render after each Show focuses the clocking direction input. Confirm closes
 * with Saved only when validation passes. Cancel closes at once when nothing was modified, and
 * otherwise only after the user confirms discarding unsaved changes. Both paths hide the dialog
 * before handing the result and the model's ClockingModel to the callback.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ClockingModels
{
    public partial class ClockingModelEditDialog : ComponentBase
    {
        [Inject]
        private IAppCommonsService AppCommons { get; set; } = null!;

        [Inject]
        private IdProviderService IdProvider { get; set; } = null!;

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; } = null!;

        private bool IsVisible { get; set; }
        private AsFluentValidator? Validator { get; set; }

        private Action<DialogClosedResult, Gallerio.Zenrinia.DomainModel.Timetables.ClockingModel2>? _closedCallback;
        private ClockingModelEditDialogModel Model { get; set; } = new();
        /// <summary>
        /// Show sets this back to false and OnAfterRender sets it to true, so the focus is moved
        /// once per opening and later re-renders leave it where the user put it.
        /// </summary>
        private bool _defaultFocusSet;

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (_defaultFocusSet == false)
            {
                _defaultFocusSet = true;
                // The selector uses the id the provider gives for "clocking-direction", and Show
                // resets the provider before the dialog becomes visible.
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("clocking-direction"), true);
            }
        }

        private void ConfirmDialog()
        {
            // If Validator is null, null == false evaluates to false, so the dialog saves without
            // validating.
            if (Validator?.Context.Validate() == false)
            {
                return;
            }
            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // If Validator is null, null == false evaluates to false, so cancelling always goes
            // through the unsaved-changes prompt.
            if (Validator?.Context.IsModified() == false)
            {
                CloseAndNotify(DialogClosedResult.Cancel);
            }
            else
            {
                AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
                {
                    CloseAndNotify(DialogClosedResult.Cancel);
                }, null);
            }
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            // Hiding comes first, so by the time the callback runs the dialog is already marked
            // invisible.
            Hide();
            _closedCallback?.Invoke(result, Model.ClockingModel);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        public void Show(Gallerio.Zenrinia.DomainModel.Timetables.ClockingModel2 clockingModel, Action<DialogClosedResult, Gallerio.Zenrinia.DomainModel.Timetables.ClockingModel2>? closedCallback = null)
        {
            _defaultFocusSet = false;
            IdProvider.Reset();
            // A new edit model is built on every Show, so nothing entered during an earlier
            // opening carries over.
            Model = new ClockingModelEditDialogModel(clockingModel);
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }
    }
}
