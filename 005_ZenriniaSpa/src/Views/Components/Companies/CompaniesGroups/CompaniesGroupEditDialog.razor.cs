/*
 * Drives a modal dialog that edits one companies group. Show puts the entity into a fresh model,
 * resets ids and focus, and makes the dialog visible. Confirming validates the model, then saves
 * through the shared state inside the application state facade; if the save fails, the dialog
 * stays open. Cancelling asks for confirmation when there are unsaved edits. Both confirm and
 * cancel end in CloseAndNotify, which hides the dialog and passes the result and the model's
 * entity to the caller's callback.
 */
using System;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Companies.CompaniesGroups
{
    public partial class CompaniesGroupEditDialog
    {
        #region Fields

        private Action<DialogClosedResult, CompaniesGroup2> _closedCallback;
        /// <summary>
        /// Cleared by Show and set by the first render after it, so the name input is focused once
        /// for each showing.
        /// </summary>
        private bool _defaultFocusSet;
        #endregion

        #region Injected properties

        [Inject] private IAppCommonsService AppCommons { get; set; }
        [Inject] private IdProviderService IdProvider { get; set; }
        [Inject] private ICommonsJsInterop CommonsJs { get; set; }
        [Inject] private CompaniesGroupsSharedStateService CompaniesGroupsState { get; set; }
        [Inject] private UserAuthStateService UserAuthState { get; set; }
        #endregion

        #region Data properties

        private CompaniesGroupEditDialogModel Model { get; set; } = new CompaniesGroupEditDialogModel();
        private bool IsVisible { get; set; }
        private AsFluentValidator Validator { get; set; }

        #endregion

        #region Lyfecycle overrides

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;

                string nameId = IdProvider.GetId("name");
                CommonsJs.FocusInputFromBlazor($"#{nameId}", true);
            }
        }

        #endregion

        #region Window user interaction handling

        private async void ConfirmDialog()
        {
            bool validationOk = await Validator.ValidateAsync();
            if (!validationOk)
            {
                return;
            }

            CompaniesGroup2 entity = Model.CompaniesGroup;
            // Read before the save because the lambda reassigns entity with the result of
            // SaveEntityAsync.
            bool isNewCompaniesGroup = entity.IsNew();

            Exception error = await AppCommons
                .ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
                {
                    entity = await CompaniesGroupsState.SaveEntityAsync(entity);
                    if (isNewCompaniesGroup)
                    {
                        // The auth token is renewed only after a new group is created; saving an
                        // existing group skips this.
                        await UserAuthState.RenewTokenAsync();
                    }
                });

            // A non-null result means the facade caught a failure. The method returns without
            // closing, so the user can retry or cancel.
            if (error != null)
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
                () => CloseAndNotify(DialogClosedResult.Cancel));
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            // The callback gets Model.CompaniesGroup, the object the dialog edited, not the value
            // returned by SaveEntityAsync.
            _closedCallback?.Invoke(result, Model.CompaniesGroup);
        }

        #endregion

        #region Dialog general showing and setup

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        public void Show(CompaniesGroup2 companiesGroup, Action<DialogClosedResult, CompaniesGroup2> closedCallback = null)
        {
            _defaultFocusSet = false;
            // Reset runs before anything else in this showing requests ids, including the name id
            // that OnAfterRender looks up to focus the input.
            IdProvider.Reset();
            Model = new CompaniesGroupEditDialogModel(companiesGroup);
            _closedCallback = closedCallback;

            IsVisible = true;
            StateHasChanged();
        }

        #endregion
    }
}
