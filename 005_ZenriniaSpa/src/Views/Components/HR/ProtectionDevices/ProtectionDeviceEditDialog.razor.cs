/*
 * Shows a modal dialog that edits the name of one protection device, validates it and saves it
 * through the shared protection-devices state. A caller opens it with Show, which wraps the entity
 * in a fresh model, resets generated element ids and makes the window visible. OK runs the
 * FluentValidation rules, where the name must pass the string rules and must not match another
 * stored device, then saves inside the application state facade. Cancel closes at once if nothing
 * was modified and otherwise asks for confirmation first. Either way the caller's callback
 * receives the result and the edited entity, and an attachments dialog opens only for devices that
 * already have an Id.
 */
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Application.Dialogs;
using Zenrinia.Spa.Views.Components.Controls;
using Zenrinia.Spa.Views.Components.Dialogs;
using System.Linq.Expressions;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Model;
using Gallerio.Zenrinia.Data;
using Zenrinia.Commons.Util.Validation;

namespace Zenrinia.Spa.Views.Components.HR.ProtectionDevices
{
    public class ProtectionDeviceEditDialogModelValidator : AbstractValidator<ProtectionDeviceEditDialogModel>
    {
        /// <summary>
        /// Supplies the stored devices against which a name is checked for duplicates.
        /// </summary>
        private readonly ProtectionDevicesSharedStateService _protectionDevicesState;

        public ProtectionDeviceEditDialogModelValidator(ProtectionDevicesSharedStateService protectionDevicesState)
        {
            _protectionDevicesState = protectionDevicesState;

            // Cascade Stop means the async duplicate lookup only runs once the string rules pass,
            // so an invalid name gets one message and causes no state fetch.
            RuleFor(data => data.ProtectionDevice.Name)
            .Cascade(CascadeMode.Stop)
            .AddValidateString()
            .MustAsync(HasNoDuplicatedNameAsync)
            .WithMessage(AppStrings.Validation_NameAlreadyInUse);
        }

        /// <summary>
        /// The code parameter is the property value FluentValidation passes in, which is the same
        /// Name the body reads from the model. An entity with the model's own Id is skipped, so
        /// re-saving an existing device does not clash with its stored copy. For example, editing
        /// Id 5 named "Gloves" passes against a stored {5, "Gloves"} but fails if a stored {7, ...}
        /// has a name that UtilValidation.SameName treats as equal.
        /// </summary>
        private async Task<bool> HasNoDuplicatedNameAsync(ProtectionDeviceEditDialogModel model, string code, CancellationToken cancellationToken)
        {
            return !(await _protectionDevicesState.GetEntitiesAsync()).Any(o =>
                o.Id != model.ProtectionDevice.Id
                && UtilValidation.SameName(o.Name, model.ProtectionDevice.Name));
        }
    }

    public class ProtectionDeviceEditDialogModel
    {
        private readonly ProtectionDevice2 _protectionDevice;

        public ProtectionDeviceEditDialogModel(ProtectionDevice2 protectionDevice)
        {
            _protectionDevice = protectionDevice;
        }

        public ProtectionDevice2 ProtectionDevice => _protectionDevice;

        /// <summary>
        /// An Id of 0 marks a device not yet saved; it selects the "new" title and disables the
        /// attachments button.
        /// </summary>
        public bool IsNewEntity => _protectionDevice.Id == 0;
    }


    public class ProtectionDeviceEditDialog : ComponentBase
    {
        /// <summary>
        /// Set on each Show and may be null, so it is invoked with a null check.
        /// </summary>
        private Action<DialogClosedResult, ProtectionDevice2> _closedCallback;
        /// <summary>
        /// Cleared by Show so that only the first render after opening moves focus to the name box.
        /// </summary>
        private bool _defaultFocusSet;

        /// <summary>
        /// Gives Model a non-null value before the first Show; Show replaces it.
        /// </summary>
        private ProtectionDeviceEditDialogModel Model { get; set; } = new ProtectionDeviceEditDialogModel(new ProtectionDevice2());

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }

        [Inject]
        private ProtectionDevicesSharedStateService ProtectionDevicesState { get; set; }

        [Inject]
        private GlobalDialogsStateService GlobalDialogsState { get; set; }

        private bool IsVisible { get; set; }

        private AttachmentsManagementDialog AttachmentsManagementDialog { get; set; }
        /// <summary>
        /// Assigned by reference capture in RenderForm, which only runs while the window is
        /// visible, so OK and Cancel can rely on it.
        /// </summary>
        private AsFluentValidator Validator { get; set; }

        /// <inheritdoc />
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                // Uses the same GetId("name") key as the text box in RenderForm, so the selector
                // matches that input's Id.
                CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("name")}");
            }
        }

        /// <summary>
        /// Declared async void because it is passed to the button as a plain Action. A new entity
        /// has no Id yet to attach files to, so it returns early, matching the disabled button.
        /// </summary>
        private async void HandleAttachmentsButtonClicked()
        {
            if (Model.IsNewEntity)
            {
                return;
            }

            string headerInfo = $"{DataStrings.ProtectionDevice} '{Model.ProtectionDevice.Name}'";

            // The device Id is passed as a string, together with the current context's domain,
            // company and group ids and the protection-device target type.
            await AttachmentsManagementDialog.ShowAsync(
                AppCommons.AppContext.IdDomain,
                AppCommons.AppContext.IdCompany,
                AppCommons.AppContext.IdCompaniesGroup,
                Model.ProtectionDevice.Id.ToString(),
                AttachmentTargetType.EmployeeProtectionDevice,
                headerInfo
                );
        }

        /// <summary>
        /// Validation includes the async duplicate-name check. If the save throws, the facade hands
        /// back the exception and the dialog stays open with the edits intact.
        /// </summary>
        private async void ConfirmDialog()
        {
            if (!await Validator.ValidateAsync())
            {
                return;
            }

            Exception? exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                async () => { await ProtectionDevicesState.SaveEntityAsync(Model.ProtectionDevice); }
            );

            if (exception is not null)
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // With no modifications reported by the validator's context, it closes at once;
            // otherwise it closes only from the confirm callback of the unsaved-changes prompt.
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            GlobalDialogsState.ShowConfirmUnsavedChanges(
                () =>
                {
                    CloseAndNotify(DialogClosedResult.Cancel);
                });
        }

        /// <summary>
        /// Hides the window first, then passes the result with the same entity object that was
        /// edited.
        /// </summary>
        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            _closedCallback?.Invoke(result, Model.ProtectionDevice);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// Resetting the id provider before building the new model keeps GetId("name") consistent
        /// between the focus call and the rendered text box.
        /// </summary>
        public void Show(ProtectionDevice2 protectionDevice, Action<DialogClosedResult, ProtectionDevice2>? closedCallback = null)
        {
            _defaultFocusSet = false;
            IdProvider.Reset();
            Model = new ProtectionDeviceEditDialogModel(protectionDevice);
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }

        /// <summary>
        /// The window is emitted only while visible, but the attachments dialog is always emitted
        /// so its captured reference survives while the window is hidden.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (IsVisible)
            {
                builder.OpenComponent<AsWindowBase>(0);
                builder.AddAttribute(1, "Width", "450px");
                builder.AddAttribute(2, "IsModal", true);
                builder.AddAttribute(3, "CssClass", "as-protection-device-edit-dialog");
                builder.AddAttribute(4, "IsVisible", IsVisible);
                builder.AddAttribute(5, "Title", new RenderFragment(RenderTitle));
                builder.AddAttribute(6, "Content", new RenderFragment(RenderContent));
                builder.CloseComponent();
            }

            builder.OpenComponent<AttachmentsManagementDialog>(7);
            builder.AddComponentReferenceCapture(8, component => AttachmentsManagementDialog = (AttachmentsManagementDialog)component);
            builder.CloseComponent();
        }

        private void RenderTitle(RenderTreeBuilder builder)
        {
            if (Model.IsNewEntity)
            {
                builder.AddContent(0, MainStrings.ProtectionDeviceEditDialog_TitleNew);
            }
            else
            {
                // For an existing device with Id 12, this joins the device label with " - [ID ",
                // "12" and "]" through HtmlHelper.ToHtml.
                builder.AddContent(1, HtmlHelper.ToHtml(new[] { DataStrings.ProtectionDevice, " - [ID ", Model.ProtectionDevice.Id.ToString(), "]" }));
            }
        }

        private void RenderContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsEditForm>(0);
            // The form wraps the validator and fields, so validation runs against this model.
            builder.AddAttribute(1, "Model", Model);
            builder.AddAttribute(2, "ChildContent", new RenderFragment(RenderForm));
            builder.CloseComponent();

            builder.OpenComponent<DefaultWindowButtons>(3);
            // OK and Cancel route to ConfirmDialog and CancelDialog, which decide whether the
            // window closes.
            builder.AddAttribute(4, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(5, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.AddAttribute(6, "ChildContent", new RenderFragment(RenderButtonsContent));
            builder.CloseComponent();
        }

        private void RenderForm(RenderTreeBuilder builder)
        {
            // Captures the validator that ConfirmDialog and CancelDialog use.
            builder.OpenComponent<AsFluentValidator>(0);
            builder.AddComponentReferenceCapture(1, component => Validator = (AsFluentValidator)component);
            builder.CloseComponent();

            builder.OpenElement(2, "fieldset");
            builder.AddAttribute(3, "class", "as-protection-device-edit-dialog__form grid-form");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "as-protection-device-edit-dialog__name");
            builder.OpenComponent<AsTextBox>(6);
            builder.AddAttribute(7, "Id", IdProvider.GetId("name"));
            builder.AddAttribute(8, "Label", DataStrings.ProtectionDevices_Name);
            // Ties the text box to the Name property, so messages from the validator's Name rule
            // appear under it.
            builder.AddAttribute(9, "Validate", (Expression<Func<string>>)(() => Model.ProtectionDevice.Name));
            builder.AddAttribute(10, "Value", Model.ProtectionDevice.Name);
            // Writes straight into the entity given to Show, so the caller's object holds the
            // typed text even before saving.
            builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { Model.ProtectionDevice.Name = value; }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }

        private void RenderButtonsContent(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-protection-device-edit-dialog__attachments");
            builder.OpenComponent<AsAttachmentsButton>(2);
            builder.AddAttribute(3, "OnClick", new Action(HandleAttachmentsButtonClicked));
            // Kept in step with the early return in HandleAttachmentsButtonClicked.
            builder.AddAttribute(4, "IsEnabled", !Model.IsNewEntity);
            builder.CloseComponent();
            builder.CloseElement();
        }
    }
}
