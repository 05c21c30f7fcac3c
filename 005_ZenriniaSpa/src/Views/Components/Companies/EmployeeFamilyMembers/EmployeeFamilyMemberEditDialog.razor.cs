/*
 * Edits one family member in a modal dialog. Show resets the focus flag and the id provider, wraps
 * the given entity in a fresh model, stores an optional per-call callback and makes the dialog
 * visible. The next render then focuses the first-name input. Confirm validates the model, saves
 * it through the shared state service inside the application's wait-and-catch wrapper, and copies
 * the saved result back onto the edited entity. Cancel closes at once when nothing changed, and
 * otherwise asks for confirmation first. Both paths end in CloseAndNotify, which hides the dialog
 * and reports the same entity to the Closed parameter and then to the per-call callback.
 */
using System;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

#nullable enable

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeFamilyMembers
{
    public partial class EmployeeFamilyMemberEditDialog
    {
        #region Injections

        [Inject]
        private IAppCommonsService AppCommons { get; set; } = default!;

        [Inject]
        private IdProviderService IdProvider { get; set; } = default!;
        
        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; } = default!;

        [Inject]
        private EmployeeFamilyMembersSharedStateService EmployeeFamilyMemberState { get; set; } = default!;

        #endregion
        
        #region Parameters

        [Parameter]
        public Action<DialogClosedResult, EmployeeFamilyMember2?>? Closed { get; set; }

        #endregion

        private EmployeeFamilyMemberEditDialogModel Model { get; set; } = new ();

        private bool IsVisible { get; set; }
        
        /// <summary>
        /// Callback passed to Show for one opening, kept next to the Closed parameter so a caller
        /// can react without binding a parameter.
        /// </summary>
        private Action<DialogClosedResult, EmployeeFamilyMember2?>? _closedCallback;
        
        /// <summary>
        /// Stays false after Show until the first render focuses the input, so later renders do not
        /// steal focus while the user types.
        /// </summary>
        private bool _defaultFocusSet;

        /// <summary>
        /// Referencia del validador
        /// </summary>
        private AsFluentValidator Validator { get; set; } = default!;

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (_defaultFocusSet) return;
            
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("first-name"), true);
        }

        private async void ConfirmDialog()
        {
            if (!Validator.Context.Validate()) return;
            
            // A non-null result from the wrapper means the save did not complete, so the dialog
            // stays open with the user's input intact.
            if (await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                async () =>
                {
                    // The saved entity's values are copied onto the instance the model holds, so
                    // the callbacks receive what the state service returned rather than only what
                    // was typed.
                    UtilReflection.ShallowCopy(await EmployeeFamilyMemberState.SaveEntityAsync(Model.EmployeeFamilyMember),
                        Model.EmployeeFamilyMember, false);
                }) is not null) return;

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            // Closing is deferred to the confirmation, so declining it leaves the dialog open and
            // fires no callback.
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
        }
        
        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            // Closed runs before the per-call callback, and both get the model's entity even on
            // Cancel.
            Closed?.Invoke(result, Model.EmployeeFamilyMember);
            _closedCallback?.Invoke(result, Model.EmployeeFamilyMember);
        }

        public void Show(EmployeeFamilyMember2 employeeFamilyMember,
            Action<DialogClosedResult, EmployeeFamilyMember2?>? closedCallback = null)
        {
            // Cleared so that reopening the dialog focuses the first-name input again on the next
            // render.
            _defaultFocusSet = false;
            IdProvider.Reset();
            LoadModelData(employeeFamilyMember);
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        private void LoadModelData(EmployeeFamilyMember2 employeeFamilyMember)
        {
            Model = new EmployeeFamilyMemberEditDialogModel(employeeFamilyMember);
        }
    }
}
