/*
 * Dialog for editing one document rule. Show puts the given rule in a fresh model, stores the
 * close callback and makes the dialog visible. Confirming validates the form, saves the rule
 * through the shared rules state and then closes. Cancelling closes at once, or after an
 * unsaved-changes prompt if the form was edited. Both paths end in CloseAndNotify, which hides the
 * dialog and then hands the result and the rule to the callback.
 */
using Microsoft.AspNetCore.Components;
using System;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Docs;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Extensions;
using Zenrinia.DomainModel.Metadata;
using Gallerio.Zenrinia.DomainModel.Docs;
using Zenrinia.Commons.Util.Validation;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Views.Bases.Validation;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentRules.DocumentRuleEdit
{
    public partial class DocumentRuleEditDialog : ComponentBase
    {
        /// <summary>
        /// Set by each Show call and may be null; it is invoked with a null check, so closing
        /// without a callback only hides the dialog.
        /// </summary>
        private Action<DialogClosedResult, Gallerio.Zenrinia.DomainModel.Docs.DocumentRule2> _closedCallback;

        /// <summary>
        /// Stops focus from being set again on every render. Show clears it, so the name input gets
        /// focus once after each opening.
        /// </summary>
        private bool _defaultFocusSet;

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }

        [Inject]
        private DocumentRulesSharedStateService DocumentRulesState { get; set; }

        private DocumentRuleEditDialogModel Model { get; set; } = new();

        private bool IsVisible { get; set; }

        private AsFluentValidator Validator { get; set; }

        protected override void OnAfterRender(bool firstRender)
        {
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("name")}", selectContent: false);
            }
        }

        private async void ConfirmDialog()
        {
            // When validation fails the method stops here and the dialog stays open.
            var isValid = await Validator.ValidateAsync();

            if (!isValid) return;

            // The save runs inside the processing-operation wrapper. A non-null result from the
            // wrapper keeps the dialog open instead of closing it as Saved.
            var relatedOperations = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                await DocumentRulesState.SaveEntityAsync(Model.DocumentRule);
            });

            if (relatedOperations != null)
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // An untouched form closes without a prompt. Otherwise the dialog closes as Cancel
            // only after the user confirms discarding the changes.
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(confirmed: () => CloseAndNotify(DialogClosedResult.Cancel));
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            // The dialog is hidden before the callback runs, so the callback sees it already
            // closed.
            Hide();

            _closedCallback?.Invoke(result, Model.DocumentRule);
        }

        private void Hide()
        {
            IsVisible = false;

            StateHasChanged();
        }

        /// <summary>
        /// Call this before each opening. It resets the focus flag and the id provider and replaces
        /// the model, so nothing from the previously edited rule carries over.
        /// </summary>
        public void Show(DocumentRule2 documentsCategory, Action<DialogClosedResult, DocumentRule2> closedCallback = null)
        {
            _defaultFocusSet = false;

            IdProvider.Reset();

            Model = new DocumentRuleEditDialogModel(documentsCategory);
            _closedCallback = closedCallback;

            IsVisible = true;

            StateHasChanged();
        }
    }
}
