/*
 * Shows a modal window for editing one contract type's name and contractual hours, built by hand
 * in BuildRenderTree rather than from markup. A caller invokes Show, which resets the focus flag
 * and id provider, wraps the entity in a fresh model, stores the close callback and makes the
 * window visible. The first render after that focuses the name box. OK validates through the
 * captured validator and saves through the shared state service, while Cancel may ask before
 * discarding edits. Both paths end in CloseAndNotify, which hides the window and hands the result
 * and entity to the stored callback.
 */
using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.Companies.Dialogs;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Companies.ContractTypes
{
    public class ContractTypeEditDialog : ComponentBase
    {
        /// <summary>
        /// Set by each Show and replaced on the next one; when Show gets no callback it stays null
        /// and closing notifies nobody.
        /// </summary>
        Action<DialogClosedResult, ContractType2> _closedCallback;

        /// <summary>
        /// Show clears this so only the first render after opening moves focus; it is set before
        /// focusing so later re-renders leave the caret where the user put it.
        /// </summary>
        bool _defaultFocusSet;

        [Inject] IAppCommonsService AppCommons { get; set; }

        [Inject] IdProviderService IdProvider { get; set; }

        [Inject] ICommonsJsInterop CommonsJs { get; set; }

        [Inject] ContractTypesSharedStateService ContractTypesState { get; set; }

        bool IsVisible { get; set; }

        ContractTypeEditDialogModel Model { get; set; } = new();

        /// <summary>
        /// Assigned by the component reference capture in BuildFormFields, so it exists only once
        /// the visible form has rendered; ConfirmDialog and CancelDialog depend on that.
        /// </summary>
        AsFluentValidator Validator { get; set; }

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                // The selector is built from the same IdProvider key, "name", that BuildFormFields
                // gives the AsTextBox, so it targets that input.
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
            }
        }

        /// <summary>
        /// Returns early and leaves the window open when validation fails, and also when the save
        /// reports an error through the non-null result of RunWaitAndCatchAsync.
        /// </summary>
        async void ConfirmDialog()
        {
            if (!await Validator.ValidateAsync())
            {
                return;
            }

            var entity = Model.ContractType;
            var anyError = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                // The returned entity replaces the local one, so the rebuilt model and the
                // callback carry what the state service handed back rather than the edited copy.
                entity = await ContractTypesState.SaveEntityAsync(entity);
            });

            if (anyError != null)
            {
                return;
            }

            Model = new ContractTypeEditDialogModel(entity);
            CloseAndNotify(DialogClosedResult.Saved);
        }

        void CancelDialog()
        {
            // With no field changes in the edit context, the window closes at once without a
            // prompt.
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            // The close only runs inside the confirmation's callback, so the window stays open if
            // the user does not confirm.
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
        }

        void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            // The callback receives the model's entity, which after a save is the one returned by
            // SaveEntityAsync.
            _closedCallback?.Invoke(result, Model.ContractType);
        }

        void Hide()
        {
            IsVisible = false;
            // Show and Hide are also called from outside this component's event handlers, for
            // example by the parent grid, so a re-render has to be requested explicitly.
            StateHasChanged();
        }

        public void Show(ContractType2 contractType, Action<DialogClosedResult, ContractType2> closedCallback = null)
        {
            _defaultFocusSet = false;
            IdProvider.Reset();

            // A new model instance makes EditForm build a new EditContext, so the modified state
            // checked by CancelDialog starts clean for each opening.
            Model = new ContractTypeEditDialogModel(contractType);
            _closedCallback = closedCallback;

            IsVisible = true;
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // While hidden, nothing renders, so the form and its validator are absent from the
            // tree.
            if (!IsVisible)
            {
                return;
            }

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "Width", "350px");
            builder.AddAttribute(2, "IsModal", true);
            builder.AddAttribute(3, "CssClass", "as-contract-type-edit-dialog");
            builder.AddAttribute(4, "IsVisible", IsVisible);
            builder.AddAttribute(5, "Title", (RenderFragment)BuildTitle);
            builder.AddAttribute(8, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();
        }

        void BuildTitle(RenderTreeBuilder builder)
        {
            if (Model.IsNewEntity)
            {
                // For a saved entity the title is made from pieces instead, e.g. Id 12 gives the
                // contract type label, " - [ID ", "12" and "]" passed to HtmlHelper.ToHtml.
                builder.AddContent(6, MainStrings.ContractTypeEditDialog_TitleNew);
                return;
            }

            builder.AddContent(7, HtmlHelper.ToHtml(new[] { DataStrings.ContractType, " - [ID ", Model.ContractType.Id.ToString(), "]" }));
        }

        void BuildContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(9);
            builder.AddAttribute(10, "Model", Model);
            // The EditContext argument is ignored; the fields bind to Model directly.
            builder.AddAttribute(11, "ChildContent", (RenderFragment<EditContext>)(context => BuildFormFields));
            builder.CloseComponent();

            builder.OpenComponent<DefaultWindowButtons>(34);
            builder.AddAttribute(35, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(36, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        void BuildFormFields(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(12);
            // The cast reference is what ConfirmDialog and CancelDialog call for validation and
            // modification checks.
            builder.AddComponentReferenceCapture(13, component => Validator = (AsFluentValidator)component);
            builder.CloseComponent();

            builder.OpenElement(15, "fieldset");
            builder.AddAttribute(16, "class", "as-contract-type-edit-dialog__form grid-form");

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "as-contract-type-edit-dialog__name");
            builder.OpenComponent<AsTextBox>(19);
            builder.AddAttribute(20, "Id", IdProvider.GetId("name"));
            builder.AddAttribute(21, "Label", DataStrings.ContractTypes_Name);
            // Validate points validation messages at the model property, while Value and
            // ValueChanged write edits straight into Model.ContractType.
            builder.AddAttribute(22, "Validate", (Expression<Func<string>>)(() => Model.ContractType.Name));
            builder.AddAttribute(23, "Value", Model.ContractType.Name);
            builder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.ContractType.Name = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "as-contract-type-edit-dialog__hours");
            builder.OpenComponent<AsHoursMinutesInput>(28);
            builder.AddAttribute(29, "Label", DataStrings.ContractTypes_ContractualHoursAsMinutes);
            // The hours input works in whole minutes, which are stored unchanged in
            // ContractualHoursAsMinutes.
            builder.AddAttribute(30, "Validate", (Expression<Func<int>>)(() => Model.ContractType.ContractualHoursAsMinutes));
            builder.AddAttribute(31, "ValueAsMinutes", Model.ContractType.ContractualHoursAsMinutes);
            builder.AddAttribute(32, "ValueAsMinutesChanged", EventCallback.Factory.Create<int>(this, value => Model.ContractType.ContractualHoursAsMinutes = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
