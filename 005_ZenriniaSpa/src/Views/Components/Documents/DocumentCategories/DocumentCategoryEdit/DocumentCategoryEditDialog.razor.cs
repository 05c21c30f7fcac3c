/*
 * Edits one document category in a modal window, including which document rules apply to it. Show
 * builds the model around the given category, loads every document rule as a checkable item marked
 * from the category's current rules, and only then makes the dialog visible. The checked items are
 * written back into the category on each selection change and before confirming or cancelling.
 * Confirming validates the input and saves it through the shared categories state. Both paths end
 * in CloseAndNotify, which hides the dialog and passes the result and the category to the callback
 * given to Show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Docs;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Docs;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentCategories.DocumentCategoryEdit
{
    public partial class DocumentCategoryEditDialog : ComponentBase
    {
        private Action<DialogClosedResult, DocumentCategory2> _closedCallback;
        /// <summary>
        /// Cleared by Show, so the name box gets focus on the next render after each Show.
        /// </summary>
        private bool _defaultFocusSet = false;

        /// <summary>
        /// Starts with an empty category so the markup has a model before the first Show.
        /// </summary>
        private DocumentCategoryEditDialogModel Model { get; set; } = new DocumentCategoryEditDialogModel();

        [Inject]
        private IAppCommonsService AppCommons { get; set; } = null!;

        [Inject]
        private IdProviderService IdProvider { get; set; } = null!;

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; } = null!;

        [Inject]
        private DocumentCategoriesSharedStateService DocumentCategoriesState { get; set; } = null!;

        [Inject]
        private DocumentRulesSharedStateService DocumentRulesState { get; set; } = null!;

        private bool IsVisible { get; set; } = false;

        private Bases.Validation.AsFluentValidator Validator { get; set; } = null!;

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"));
            }
        }

        private void HandleDocumentRulesSelectionChanged()
        {
            SaveSelectedRules();
        }

        private async void ConfirmDialog()
        {
            // The rule selection goes into the category first, so validation and the save see the
            // current checks.
            SaveSelectedRules();

            var isValid = await Validator.ValidateAsync();
            if (!isValid)
            {
                return;
            }

            var ex = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.Processing,
                async () => await DocumentCategoriesState.SaveEntityAsync(Model.DocumentCategory));

            // A failed save leaves the dialog open with the user's input.
            if (ex != null)
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            SaveSelectedRules();

            // When there are changes, the close becomes the callback of the unsaved-changes
            // confirmation instead of running at once.
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
            }
            else
            {
                AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
                CloseAndNotify(DialogClosedResult.Cancel));
            }
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            // The callback receives the category held by the model, with the selected rules
            // already written into it by Confirm or Cancel.
            _closedCallback?.Invoke(result, Model.DocumentCategory);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        private async Task LoadModelDataAsync(DocumentCategory2 documentsCategory)
        {
            Model = new DocumentCategoryEditDialogModel(documentsCategory);

            var loadedRules = await DocumentRulesState.GetEntitiesAsync();
            Model.DocumentRules = loadedRules.ToValueLabels().ToValueLabelItems();

            var idDocumentRulesToApply = documentsCategory.GetDocumentRulesToApply();
            // An item is checked when its id is among the category's rules to apply. For example,
            // with rules 3, 5 and 7 loaded and rules 3 and 7 on the category, items 3 and 7 are
            // checked and item 5 is not.
            foreach (var documentRule in Model.DocumentRules)
            {
                documentRule.Active = idDocumentRulesToApply.Contains(documentRule.ValueAsLong);
            }
        }

        private void SaveSelectedRules()
        {
            // Inverse of LoadModelDataAsync: the ids of the checked items, for example 3 and 7,
            // replace the category's rules to apply.
            var selected = Model.DocumentRules.Where(o => o.Active).Select(o => o.ValueAsLong).ToArray();
            Model.DocumentCategory.SetDocumentRulesToApply(selected);
        }

        public async void Show(DocumentCategory2 documentsCategory, Action<DialogClosedResult, DocumentCategory2> closedCallback = null)
        {
            // The focus flag and the ids are reset before the load is awaited. The callback and
            // visibility are set only after it, so the dialog appears with its rules already
            // marked.
            _defaultFocusSet = false;
            IdProvider.Reset();

            await LoadModelDataAsync(documentsCategory);

            _closedCallback = closedCallback;
            IsVisible = true;

            StateHasChanged();
        }
    }

    public class DocumentCategoryEditDialogModel
    {
        private readonly DocumentCategory2 _documentCategory;

        public DocumentCategoryEditDialogModel()
        {
            _documentCategory = new DocumentCategory2();
        }

        public DocumentCategoryEditDialogModel(DocumentCategory2 documentCategory)
        {
            _documentCategory = documentCategory;
        }

        public DocumentCategory2 DocumentCategory => _documentCategory;

        public IEnumerable<ValueLabelItem> DocumentRules { get; set; } = Enumerable.Empty<ValueLabelItem>();

        /// <summary>
        /// A zero Id means the category has not been saved yet.
        /// </summary>
        public bool IsNewEntity => _documentCategory.Id == 0;
    }
}
