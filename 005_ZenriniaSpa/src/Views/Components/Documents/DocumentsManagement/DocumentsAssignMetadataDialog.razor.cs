/*
 * Runs a modal dialog that collects a year, a month and a document category, or a request to
 * remove the category, and returns them through a callback. A caller opens it with Show. Show
 * loads the categories from the shared category state, builds a fresh model and makes the dialog
 * visible. BuildRenderTree then renders the form, and OnAfterRender moves focus to the year input
 * once per opening. OK validates the form before hiding; Cancel hides without validating. Either
 * way the stored callback receives the result and the same model instance the form edited, in
 * which choosing removal also clears the selected category.
 */
using Zenrinia.Commons.Collections;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Docs;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Dialog;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Controls;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentsManagement
{
    public class DocumentsAssignMetadataDialog : ComponentBase
    {
        /// <summary>
        /// Cleared by Show and set again by the next OnAfterRender, so focus is moved to the year
        /// input once per opening rather than on every render.
        /// </summary>
        private bool _defaultFocusSet;
        private bool IsVisible { get; set; }
        [Inject] private IdProviderService IdProvider { get; set; } = null!;
        [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;
        [Inject] private DocumentCategoriesSharedStateService DocumentCategoriesState { get; set; } = null!;

        /// <summary>
        /// Assigned by the reference capture in BuildFormContent, so it stays null until the form
        /// has rendered at least once; ConfirmDialog and CancelDialog read it.
        /// </summary>
        private AsFluentValidator Validator { get; set; } = null!;
        /// <summary>
        /// Has no categories; Show replaces it with a newly built model before setting IsVisible,
        /// so this instance is never rendered.
        /// </summary>
        private DocumentsAssignMetadataDialogModel Model { get; set; } = new(Enumerable.Empty<LongValueLabel>());
        /// <summary>
        /// Set by Show and invoked on each close with the result and the edited model; when null,
        /// closing only hides the dialog.
        /// </summary>
        private Action<DialogResult, DocumentsAssignMetadataDialogModel>? _closeCallback;

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            // OnAfterRender fires after every render, but this branch runs once per opening. The
            // "#" prefix turns the generated "year" id into a CSS id selector.
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("year"), true);
            }
        }

        private void HandleClearYearButtonClicked()
        {
            // Zero means no year is selected, which is also the int default in a new model.
            Model.SelectedYear = 0;
        }

        private void HandleClearMonthButtonClicked()
        {
            Model.SelectedMonth = 0;
        }

        /// <summary>
        /// Goes through the model's setter, so checking the box also clears any chosen category.
        /// </summary>
        private void HandleRemoveCategoryCheckBoxValueChanged(bool value)
        {
            Model.RemoveCategory = value;
        }

        private void ConfirmDialog()
        {
            var validated = Validator.Context.Validate();
            // On failed validation the dialog stays open and the callback is not invoked.
            if (!validated)
            {
                return;
            }

            CloseAndNotifyAsync(DialogResult.Ok);
        }

        private void CancelDialog()
        {
            var modified = Validator.Context.IsModified();
            CloseAndNotifyAsync(DialogResult.Cancel);
        }

        /// <summary>
        /// Hides first and then invokes the callback, so the callback sees the dialog already
        /// closed.
        /// </summary>
        private void CloseAndNotifyAsync(DialogResult result)
        {
            Hide();
            _closeCallback?.Invoke(result, Model);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// Each opening discards earlier edits: it resets the focus flag and the ids, awaits the
        /// categories and builds a new model before the dialog becomes visible. The callback passed
        /// here replaces any earlier one.
        /// </summary>
        public async void Show(Action<DialogResult, DocumentsAssignMetadataDialogModel>? closeCallback = null)
        {
            _defaultFocusSet = false;
            IdProvider.Reset();

            var documentCategories = (await DocumentCategoriesState.GetEntitiesAsync()).ToValueLabels();
            Model = new DocumentsAssignMetadataDialogModel(documentCategories);

            _closeCallback = closeCallback;
            IsVisible = true;
            // Requests a render so that BuildRenderTree, now past its early return, builds the
            // dialog.
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // While hidden the tree is empty, so the form and its validator are discarded on close
            // and rebuilt on the next opening.
            if (!IsVisible)
            {
                return;
            }

            builder.OpenComponent<AsDialogBase>(0);
            builder.AddAttribute(1, "Width", "400px");
            builder.AddAttribute(2, "CssClass", "documents-assign-metadata-dialog");
            // Always true here because of the early return above.
            builder.AddAttribute(3, "IsVisible", IsVisible);
            builder.AddAttribute(4, "DialogTitle", (RenderFragment)(title => title.AddContent(5, MainStrings.DocumentsAssignMetadataDialog_Title)));
            builder.AddAttribute(6, "DialogContent", (RenderFragment)BuildDialogContent);
            builder.CloseComponent();
        }

        private void BuildDialogContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsEditForm>(7);
            builder.AddAttribute(8, "Model", Model);
            builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildFormContent);
            builder.CloseComponent();

            // The OK and Cancel buttons sit outside the edit form, next to it inside the dialog
            // content.
            builder.OpenComponent<DefaultWindowButtons>(58);
            builder.AddAttribute(59, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(60, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        private void BuildFormContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(10);
            // Runs on each render of the form, keeping Validator pointed at the current validator
            // instance.
            builder.AddComponentReferenceCapture(11, reference => Validator = (AsFluentValidator)reference);
            builder.CloseComponent();

            builder.OpenElement(13, "fieldset");
            builder.AddAttribute(14, "class", "documents-assign-metadata-dialog__form grid-form");

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "documents-assign-metadata-dialog__instructions");
            builder.AddContent(17, MainStrings.DocumentsAssignMetadataDialog_UserInstructions);
            builder.CloseElement();

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "documents-assign-metadata-dialog__year");
            builder.OpenComponent<YearDropDownList>(21);
            builder.AddAttribute(22, "Label", AppStrings.Commons_Year);
            builder.AddAttribute(23, "YearValue", Model.SelectedYear);
            // Value plus changed callback make a two-way binding: the drop-down's selection is
            // written straight into the model.
            builder.AddAttribute(24, "YearValueChanged", EventCallback.Factory.Create<int>(this, value => Model.SelectedYear = value));
            builder.CloseComponent();
            builder.OpenComponent<AsButton>(26);
            builder.AddAttribute(27, "IconClass", "fas fa-times");
            builder.AddAttribute(28, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClearYearButtonClicked));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "documents-assign-metadata-dialog__month");
            builder.OpenComponent<MonthDropDownList>(32);
            builder.AddAttribute(33, "Label", AppStrings.Commons_Month);
            builder.AddAttribute(34, "MonthValue", Model.SelectedMonth);
            builder.AddAttribute(35, "MonthValueChanged", EventCallback.Factory.Create<int>(this, value => Model.SelectedMonth = value));
            builder.CloseComponent();
            builder.OpenComponent<AsButton>(37);
            builder.AddAttribute(38, "IconClass", "fas fa-times");
            builder.AddAttribute(39, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClearMonthButtonClicked));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "documents-assign-metadata-dialog__document-category");
            builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(43);
            // Disabled while removal is checked; the setter has already cleared the id by then, so
            // a removal request never carries a category.
            builder.AddAttribute(44, "IsEnabled", !Model.RemoveCategory);
            builder.AddAttribute(45, "Data", Model.DocumentCategories);
            builder.AddAttribute(46, "Label", AppStrings.Commons_Category);
            builder.AddAttribute(47, "ShowClearButton", true);
            builder.AddAttribute(48, "Value", Model.IdSelectedDocumentCategory);
            builder.AddAttribute(49, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdSelectedDocumentCategory = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(51, "div");
            builder.AddAttribute(52, "class", "documents-assign-metadata-dialog__remove-category");
            builder.OpenComponent<AsCheckBox>(53);
            builder.AddAttribute(54, "Label", MainStrings.DocumentsAssignMetadataDialog_RemoveCategory);
            builder.AddAttribute(55, "Value", Model.RemoveCategory);
            builder.AddAttribute(56, "ValueChanged", EventCallback.Factory.Create<bool>(this, HandleRemoveCategoryCheckBoxValueChanged));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }
    }

    /// <summary>
    /// Holds the category choices and the user's selections; the dialog passes this same instance
    /// to its close callback.
    /// </summary>
    public class DocumentsAssignMetadataDialogModel
    {
        private bool _removeCategory;

        public DocumentsAssignMetadataDialogModel(IEnumerable<LongValueLabel> documentCategories)
        {
            DocumentCategories = documentCategories;
        }

        public IEnumerable<LongValueLabel> DocumentCategories { get; init; }

        public long? IdSelectedDocumentCategory { get; set; }

        public int SelectedYear { get; set; }

        public int SelectedMonth { get; set; }

        /// <summary>
        /// Setting true clears IdSelectedDocumentCategory to null. Setting false leaves it null, so
        /// the user must choose a category again.
        /// </summary>
        public bool RemoveCategory
        {
            get => _removeCategory;
            set
            {
                _removeCategory = value;
                if (value)
                {
                    IdSelectedDocumentCategory = default;
                }
            }
        }
    }
}
