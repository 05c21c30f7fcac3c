/*
 * Modal editor for a single cost centre. A caller calls Show with the entity and an optional
 * callback, and the component then renders a window with code and name text boxes that write
 * straight into that entity. OK validates the form and saves through the shared cost-centre state
 * inside the facade's wait-and-catch wrapper. The dialog closes only when that wrapper returns no
 * exception. Cancel asks for confirmation only when the edit context reports changes, and both
 * paths end in CloseAndNotify.
 */
using System.Linq.Expressions;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Companies.CostCenters;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace Zenrinia.Spa.Views.Components.Companies.CostCenters
{
    public class CostCenterEditDialog : ComponentBase
    {
        [Inject]
        private ApplicationStateFacadeService ApplicationStateFacade { get; set; }

        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }

        [Inject]
        private CostCentersSharedStateService CostCentersState { get; set; }

        [Inject]
        private GlobalDialogsStateService GlobalDialogsState { get; set; }

        private bool IsVisible { get; set; }

        private AsFluentValidator Validator { get; set; }

        /// <summary>
        /// Starts with an empty entity so the render methods always have a model before Show
        /// supplies the real one.
        /// </summary>
        private CostCenterEditDialogModel Model { get; set; } = new(new CostCenter2());

        /// <summary>
        /// Set by each Show and may be null, in which case closing only hides the window.
        /// </summary>
        private Action<DialogClosedResult, CostCenter2> _closedCallback;
        /// <summary>
        /// Cleared by Show and set by the next render, so focus moves to the code box once per
        /// opening rather than on every re-render.
        /// </summary>
        private bool _defaultFocusSet;

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;

                // The selector uses the same GetId("code") key that BuildFormFields gives the code
                // text box as its Id, so both must keep using that key.
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("code"), true);
            }
        }

        private async void ConfirmDialog()
        {
            // An invalid form keeps the dialog open; Validator is the instance captured when the
            // form fields last rendered.
            if (!await Validator.ValidateAsync())
            {
                return;
            }

            var entity = Model.CostCenter;

            // A non-null result is the caught exception, so the dialog stays open. On success,
            // entity holds the instance returned by the save, which the model takes so the close
            // callback passes the stored cost centre.
            if (await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                    async () => entity =
                        await CostCentersState.SaveEntityAsync(entity)) != null)
            {
                return;
            }

            Model = new CostCenterEditDialogModel(entity);
            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // With nothing modified the dialog closes at once; otherwise it closes only inside the
            // confirmation's callback, so declining leaves it open with its edits.
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            GlobalDialogsState.ShowConfirmUnsavedChanges(
                () => CloseAndNotify(DialogClosedResult.Cancel));
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();

            // The text boxes write straight into Model.CostCenter, so a Cancel after edits still
            // hands back the edited instance.
            _closedCallback?.Invoke(result, Model.CostCenter);
        }

        private void Hide()
        {
            IsVisible = false;
            // When hidden, BuildRenderTree emits nothing, so the window and its form are removed
            // from the tree rather than merely hidden.
            StateHasChanged();
        }

        public void Show(CostCenter2 costCenter, Action<DialogClosedResult, CostCenter2> closedCallback = null)
        {
            // Clearing the flag makes OnAfterRender focus the code box again after the render
            // requested below.
            _defaultFocusSet = false;
            IdProvider.Reset();

            Model = new CostCenterEditDialogModel(costCenter);
            _closedCallback = closedCallback;

            IsVisible = true;
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!IsVisible)
            {
                return;
            }

            // Sequence numbers are fixed literals per call site, so the renderer's diff can match
            // frames across renders.
            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "Width", "350px");
            builder.AddAttribute(2, "IsModal", true);
            builder.AddAttribute(3, "CssClass", "as-cost-center-edit-dialog");
            // Always true here because of the early return above.
            builder.AddAttribute(4, "IsVisible", IsVisible);
            builder.AddAttribute(5, "Title", (RenderFragment)BuildTitle);
            builder.AddAttribute(8, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();
        }

        private void BuildTitle(RenderTreeBuilder builder)
        {
            // IsNewEntity is true for Id 0. For an existing entity with Id 42, the parts passed to
            // HtmlHelper.ToHtml are the CostCenter label, " - [ID ", "42" and "]".
            if (Model.IsNewEntity)
            {
                builder.AddContent(6, MainStrings.CostCenterEditDialog_TitleNew);
                return;
            }

            builder.AddContent(7, HtmlHelper.ToHtml(new[] { DataStrings.CostCenter, " - [ID ", Model.CostCenter.Id.ToString(), "]" }));
        }

        private void BuildContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(9);
            builder.AddAttribute(10, "Model", Model);
            // The EditContext argument is ignored; the fragment is BuildFormFields, which renders
            // against Model.
            builder.AddAttribute(11, "ChildContent", (RenderFragment<EditContext>)(context => BuildFormFields));
            builder.CloseComponent();

            // The buttons sit outside the EditForm, so OK runs ConfirmDialog's explicit validation
            // rather than a form submit; each callback targets this component, which re-renders
            // after it runs.
            builder.OpenComponent<DefaultWindowButtons>(35);
            builder.AddAttribute(36, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(37, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        private void BuildFormFields(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(12);
            // The reference capture refreshes Validator on each render of the form, and
            // ConfirmDialog and CancelDialog read it.
            builder.AddComponentReferenceCapture(13, value => Validator = (AsFluentValidator)value);
            builder.CloseComponent();

            builder.OpenElement(15, "fieldset");
            builder.AddAttribute(16, "class", "as-cost-center-edit-dialog__form grid-form");

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "as-cost-center-edit-dialog__code");
            builder.OpenComponent<AsTextBox>(19);
            builder.AddAttribute(20, "Id", IdProvider.GetId("code"));
            builder.AddAttribute(21, "Label", DataStrings.CostCenters_Code);
            // Validate names the model field that validation messages attach to; Value and
            // ValueChanged copy edits directly into the entity held by Model.
            builder.AddAttribute(22, "Validate", (Expression<Func<string>>)(() => Model.CostCenter.Code));
            builder.AddAttribute(23, "Value", Model.CostCenter.Code);
            builder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { Model.CostCenter.Code = value; }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "as-cost-center-edit-dialog__name");
            builder.OpenComponent<AsTextBox>(28);
            builder.AddAttribute(29, "Id", IdProvider.GetId("name"));
            builder.AddAttribute(30, "Label", DataStrings.CostCenters_Name);
            builder.AddAttribute(31, "Validate", (Expression<Func<string>>)(() => Model.CostCenter.Name));
            builder.AddAttribute(32, "Value", Model.CostCenter.Name);
            builder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { Model.CostCenter.Name = value; }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
