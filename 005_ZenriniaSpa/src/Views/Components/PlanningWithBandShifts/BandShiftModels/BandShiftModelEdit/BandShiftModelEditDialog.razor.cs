/*
 * Shows a modal window for creating or renaming a band shift model through one validated name
 * field. Show wraps the given entity in a dialog model, resets the id provider and the focus flag,
 * and makes the window visible. While the window is hidden, BuildRenderTree emits nothing. OK runs
 * the captured validator and saves through the shared band shift model state inside the
 * application's wait-and-catch wrapper, closing only on success. Cancel closes at once when the
 * form is unmodified and otherwise asks before discarding changes; in both cases CloseAndNotify
 * hides the window before calling the stored callback.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Validation;
#pragma warning disable 1591

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModels.BandShiftModelEdit
{
    public class BandShiftModelEditDialog : ComponentBase
    {
        [Inject]
        private IAppCommonsService AppCommons { get; set; } = null!;

        [Inject]
        private IdProviderService IdProvider { get; set; } = null!;

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; } = null!;

        [Inject]
        private BandShiftModelsSharedStateService BandShiftModelsState { get; set; } = null!;


        private Action<DialogClosedResult, BandShiftModel2>? _closedCallback;
        private bool _defaultFocusSet;

        private bool IsVisible { get; set; }
        private AsFluentValidator Validator { get; set; } = null!;
        private BandShiftModelEditDialogModel Model { get; set; } = new();

        /// <summary>
        /// Focus is requested once per showing: Show clears the flag, and the first render after it
        /// sets the flag again and focuses the name box.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                // The selector uses the same IdProvider key as the text box Id in RenderForm, so
                // both resolve to the same element id.
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
            }
        }

        /// <summary>
        /// Validator is assigned by the reference capture in RenderForm, so this handler relies on
        /// the form having rendered. A failed validation leaves the dialog open with its messages.
        /// </summary>
        private async void ConfirmDialog()
        {
            if (!await Validator.ValidateAsync())
            {
                return;
            }

            // A non-null result means the save failed inside the wrapper. The dialog then stays
            // open, so the user can correct the input and retry.
            var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                async () => await BandShiftModelsState.SaveEntityAsync(Model.BandShiftModel));

            if (error != null)
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // IsModified on the validator's form context decides whether confirmation is needed.
            // The confirmation's callback closes with Cancel only if the user accepts discarding
            // the changes.
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
        }

        /// <summary>
        /// The callback receives the same entity instance that was passed to Show, because the
        /// dialog model keeps that reference. Name edits made through ValueChanged are therefore
        /// already applied to it, on Cancel as well.
        /// </summary>
        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            _closedCallback?.Invoke(result, Model.BandShiftModel);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        public void Show(BandShiftModel2 bandShiftModel, Action<DialogClosedResult, BandShiftModel2>? closedCallback = null)
        {
            // Force reset for focus and ids
            _defaultFocusSet = false;
            IdProvider.Reset();

            Model = new BandShiftModelEditDialogModel(bandShiftModel);
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }

        /// <summary>
        /// Only the visible state builds the window. Title and content are passed as render
        /// fragments, so they read the current Model on every render.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!IsVisible)
            {
                return;
            }

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "as-band-shift-model-edit-dialog");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            builder.AddAttribute(4, "Title", (RenderFragment)RenderTitle);
            builder.AddAttribute(5, "Content", (RenderFragment)RenderContent);
            builder.CloseComponent();
        }

        private void RenderTitle(RenderTreeBuilder builder)
        {
            // IsNewEntity is true for Id 0 and selects the new-entity title. Otherwise the title
            // shows the model label followed by its id, e.g. "[ID 42]".
            if (Model.IsNewEntity)
            {
                builder.AddContent(0, MainStrings.BandShiftModelEditDialog_TitleNew);
                return;
            }

            builder.AddContent(1, HtmlHelper.ToHtml(new[] { DataStrings.BandShiftModel, " - [ID ", Model.BandShiftModel.Id.ToString(), "]" }));
        }

        private void RenderContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsEditForm>(0);
            builder.AddAttribute(1, "Model", Model);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderForm);
            builder.CloseComponent();

            builder.OpenComponent<DefaultWindowButtons>(3);
            builder.AddAttribute(4, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(5, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        private void RenderForm(RenderTreeBuilder builder)
        {
            // The validator component is placed first inside the edit form, and its instance is
            // captured into Validator for ConfirmDialog and CancelDialog.
            builder.OpenComponent<AsFluentValidator>(0);
            builder.AddComponentReferenceCapture(1, value => Validator = (AsFluentValidator)value);
            builder.CloseComponent();

            builder.OpenElement(2, "fieldset");
            builder.AddAttribute(3, "class", "as-band-shift-model-edit-dialog__form grid-form");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "as-band-shift-model-edit-dialog__name");
            builder.OpenComponent<AsTextBox>(6);
            builder.AddAttribute(7, "Id", IdProvider.GetId("name"));
            builder.AddAttribute(8, "Label", DataStrings.BandShiftModels_Name);
            // The Validate expression binds the text box's validation messages to
            // Model.BandShiftModel.Name. ValueChanged writes edits straight into the entity.
            builder.AddAttribute(9, "Validate", (Expression<Func<string>>)(() => Model.BandShiftModel.Name));
            builder.AddAttribute(10, "Value", Model.BandShiftModel.Name);
            builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.BandShiftModel.Name = value));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }
    }


    /// <summary>
    /// The parameterless constructor gives the dialog a fresh entity before its first Show. The
    /// other constructor keeps the caller's instance without copying it.
    /// </summary>
    public class BandShiftModelEditDialogModel
    {
        public BandShiftModelEditDialogModel()
        {
            BandShiftModel = new BandShiftModel2();
        }

        public BandShiftModelEditDialogModel(BandShiftModel2 bandShiftModel)
        {
            BandShiftModel = bandShiftModel;
        }

        public BandShiftModel2 BandShiftModel { get; init; }
        public bool IsNewEntity => BandShiftModel.Id == 0;
    }
}

#pragma warning restore 1591
