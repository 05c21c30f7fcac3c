/*
 * Modal dialog for creating or editing one qualification's code and name. A caller invokes Show
 * with an entity and an optional callback. Show builds a fresh model, makes the dialog visible and
 * re-renders, and that render creates the window, form and validator. OK validates, saves through
 * the qualifications shared state and closes. Cancel closes at once, or after a confirmation when
 * there are unsaved edits. Both paths end in CloseAndNotify, which hides the dialog and reports
 * the result to the callback.
 */
using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Companies.Qualifications
{
    public class QualificationEditDialog : ComponentBase
    {
        /// <summary>
        /// Set by each Show call, replacing any earlier callback; it may be null, and
        /// CloseAndNotify then only hides the dialog.
        /// </summary>
        private Action<DialogClosedResult, Gallerio.Zenrinia.DomainModel.Companies.Qualification2> _closedCallback;
        /// <summary>
        /// Ensures the code box is focused once per opening rather than on every render; Show
        /// clears it again.
        /// </summary>
        private bool _defaultFocusSet;

        [Inject] private ApplicationStateFacadeService ApplicationStateFacade { get; set; }

        [Inject] private IdProviderService IdProvider { get; set; }

        [Inject] private ICommonsJsInterop CommonsJs { get; set; }

        [Inject] private QualificationsSharedStateService QualificationsState { get; set; }

        [Inject] private GlobalDialogsStateService GlobalDialogsState { get; set; }

        private bool IsVisible { get; set; }

        private AsFluentValidator Validator { get; set; }

        /// <summary>
        /// Starts with an empty entity so Model is never null before the first Show.
        /// </summary>
        private QualificationEditDialogModel Model { get; set; } = new(new Gallerio.Zenrinia.DomainModel.Companies.Qualification2());

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            // The first render after Show focuses the code box, whose id comes from the same
            // IdProvider that rendered it.
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("code"), true);
            }
        }

        private async void ConfirmDialog()
        {
            // Validator exists only after the dialog has rendered while visible, because it is
            // captured from the render tree.
            var validationResult = await Validator.ValidateAsync();

            if (!validationResult) return;

            var entity = Model.Qualification;

            // The save runs through the facade, which returns any exception instead of throwing it
            // here.
            var exception = await ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.Processing,
                async () => entity = await QualificationsState.SaveEntityAsync(entity));

            // On a failed save the dialog stays open, so the user's edits are kept.
            if (exception != null) return;

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // The edit context tracks whether any bound field was changed since the form was
            // created.
            var hasChanges = Validator.Context.IsModified();

            if (!hasChanges)
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            // With unsaved edits the dialog closes only if the user confirms; no action is passed
            // for the other choice.
            GlobalDialogsState.ShowConfirmUnsavedChanges(
                () =>
                {
                    CloseAndNotify(DialogClosedResult.Cancel);
                },
                null);
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            // Hides first, then notifies, so the callback runs after the dialog has been asked to
            // disappear.
            Hide();

            // Passes the model's qualification, the same instance the text boxes wrote into.
            _closedCallback?.Invoke(result, Model.Qualification);
        }

        public void Show(Qualification2 qualification, Action<DialogClosedResult, Gallerio.Zenrinia.DomainModel.Companies.Qualification2> closedCallback = null)
        {
            _defaultFocusSet = false;
            // Resetting the ids before the next render keeps the ids used for rendering and for
            // focusing in step.
            IdProvider.Reset();

            // INITIALIZE THE VIEW MODEL
            Model = new QualificationEditDialogModel(qualification);

            _closedCallback = closedCallback;

            IsVisible = true;
            StateHasChanged();
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // While hidden nothing is rendered, so the window, form and validator do not exist.
            if (!IsVisible) return;

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "Width", "350px");
            builder.AddAttribute(2, "IsModal", true);
            builder.AddAttribute(3, "CssClass", "as-qualification-edit-dialog");
            builder.AddAttribute(4, "IsVisible", IsVisible);
            builder.AddAttribute(5, "Title", (RenderFragment)(titleBuilder =>
            {
                // A new entity (Id 0) gets the "new" title; otherwise Id 42 gives the
                // qualification label followed by " - [ID 42]".
                if (Model.IsNewEntity)
                {
                    titleBuilder.AddContent(6, MainStrings.QualificationEditDialog_TitleNew);
                    return;
                }

                titleBuilder.AddContent(7, HtmlHelper.ToHtml(new[] { DataStrings.Qualification, " - [ID ", Model.Qualification.Id.ToString(), "]" }));
            }));
            builder.AddAttribute(8, "Content", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.OpenComponent<AsEditForm>(9);
                contentBuilder.AddAttribute(10, "Model", Model);
                contentBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(formBuilder =>
                {
                    formBuilder.OpenComponent<AsFluentValidator>(12);
                    // Keeps a reference to the validator so ConfirmDialog and CancelDialog can use
                    // it.
                    formBuilder.AddComponentReferenceCapture(13, value => Validator = (AsFluentValidator)value);
                    formBuilder.CloseComponent();

                    formBuilder.OpenElement(15, "fieldset");
                    formBuilder.AddAttribute(16, "class", "as-qualification-edit-dialog__form grid-form");

                    formBuilder.OpenElement(17, "div");
                    formBuilder.AddAttribute(18, "class", "as-qualification-edit-dialog__code");
                    formBuilder.OpenComponent<AsTextBox>(19);
                    formBuilder.AddAttribute(20, "Id", IdProvider.GetId("code"));
                    formBuilder.AddAttribute(21, "Label", DataStrings.Qualifications_Code);
                    // The expression names the bound property, so validation results can be tied
                    // to this field.
                    formBuilder.AddAttribute(22, "Validate", (Expression<Func<string>>)(() => Model.Qualification.Code));
                    formBuilder.AddAttribute(23, "Value", Model.Qualification.Code);
                    // Edits write straight into the Qualification2 held by the model, which is the
                    // instance given to Show.
                    formBuilder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Qualification.Code = value));
                    formBuilder.CloseComponent();
                    formBuilder.CloseElement();

                    formBuilder.OpenElement(26, "div");
                    formBuilder.AddAttribute(27, "class", "as-qualification-edit-dialog__name");
                    formBuilder.OpenComponent<AsTextBox>(28);
                    formBuilder.AddAttribute(29, "Id", IdProvider.GetId("name"));
                    formBuilder.AddAttribute(30, "Label", DataStrings.Qualifications_Name);
                    formBuilder.AddAttribute(31, "Validate", (Expression<Func<string>>)(() => Model.Qualification.Name));
                    formBuilder.AddAttribute(32, "Value", Model.Qualification.Name);
                    formBuilder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Qualification.Name = value));
                    formBuilder.CloseComponent();
                    formBuilder.CloseElement();

                    formBuilder.CloseElement();
                }));
                contentBuilder.CloseComponent();

                contentBuilder.OpenComponent<DefaultWindowButtons>(35);
                contentBuilder.AddAttribute(36, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
                contentBuilder.AddAttribute(37, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
                contentBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
