/*
 * Runs a modal edit dialog for one due date type. Show wraps the given entity in a new model,
 * stores the close callback and makes the dialog visible, and the next render moves focus to the
 * name input. Confirm validates, then saves through the shared due date type state; Cancel closes
 * at once or after the user confirms discarding changes. Both paths end in CloseAndNotify.
 */
using System;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Components.Dialogs;
using static Gallerio.Zenrinia.Data.DataStrings;

namespace Zenrinia.Spa.Views.Components.HR.DueDateTypes
{
    /// <summary>
    /// Dialogo para editar los tipos de vencimiento.
    /// </summary>
    public partial class DueDateTypeEditDialog
    {
        /// <summary>
        /// Set by each Show call and may be null, in which case closing only hides the dialog.
        /// </summary>
        private Action<DialogClosedResult, DueDateType>? _closedCallback;
        private bool _defaultFocusSet;

        [Inject]
        private IAppCommonsService AppCommons { get; set; }
        [Inject]
        private IdProviderService IdProvider { get; set; }
        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }
        [Inject]
        private DueDateTypesSharedStateService DueDateTypesState { get; set; }

        private bool IsVisible { get; set; }
        private Views.Bases.Validation.AsFluentValidator Validator { get; set; }
        private DueDateTypeEditDialogModel Model { get; set; } = new DueDateTypeEditDialogModel();

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            // The flag is set before the focus call and only Show clears it, so focus moves to the
            // name input once per opening rather than on every re-render.
            if (_defaultFocusSet == false)
            {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("name")}", true);
            }
        }

        private async void ConfirmDialog()
        {
            if (await Validator.ValidateAsync() == false)
                return;

            // Nota importante: NO actualizar con los datos del server como en otros dialogos.

            var asyncResult = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync
            (
                RequestedOperationType.LoadingData,
                () => DueDateTypesState.SaveEntityAsync(Model.DueDateType),
                null
            );
            // Any non-null value from the facade leaves the dialog open with no callback, so the
            // user can retry or cancel.
            if (asyncResult != null)
                return;

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // With no edits the dialog closes at once; otherwise it stays open unless the user
            // confirms discarding the changes.
            if (Validator.Context.IsModified() == false)
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel), null);
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            // The dialog is hidden before the callback runs. The entity passed back is the
            // instance given to Show, because the model keeps that reference rather than a copy.
            _closedCallback?.Invoke(result, Model.DueDateType);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        public void Show(DueDateType dueDateType, Action<DialogClosedResult, DueDateType>? closedCallback = null)
        {
            _defaultFocusSet = false;
            IdProvider.Reset();
            Model = new DueDateTypeEditDialogModel(dueDateType);
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }
    }
}
