/*
 * Shows a hand-built modal dialog where the user types a title and body and sends them as a user
 * message to a set of employee ids. Show clears the previous state, stores the recipients and the
 * callback, and makes the dialog visible. The render tree then nests a window, an edit form with a
 * validator, two fields bound to Model, and OK/Cancel buttons. OK validates and creates a
 * UserNotification through the RPC, then closes only on success. Cancel asks the user to confirm
 * first, but only when the form has been modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Application.UserNotifications;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Application.UserMessages
{
    public class UserMessageEditDialog : ComponentBase
    {
        /// <summary>
        /// Set by Show and passed unchanged to the create call; it is empty until Show runs.
        /// </summary>
        private IEnumerable<long> _idEmployeeRecipients = Enumerable.Empty<long>();

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }

        [Inject]
        private IUserNotificationRpc UserNotificationRpc { get; set; }

        private bool IsVisible { get; set; }

        private AsFluentValidator Validator { get; set; }

        private UserMessageEditDialogModel Model { get; set; } = new UserMessageEditDialogModel();

        /// <summary>
        /// Set by Show and may be null, which is why CloseAndNotify invokes it with a null check.
        /// </summary>
        private Action<DialogClosedResult, UserNotification> _closedCallback;

        /// <summary>
        /// Cleared by Show and set by the next render, so the title box gets focus once per opening
        /// rather than after every re-render caused by typing.
        /// </summary>
        private bool _defaultFocusSet;

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if ( ! _defaultFocusSet )
            {
                _defaultFocusSet = true;
                // Uses the same "title" key that BuildFormContent gives the AsTextBox as its Id,
                // so the selector targets that input.
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("title"), true);
            }
        }

        /// <summary>
        /// Declared async void so it fits the Action overload of EventCallback.Factory.Create used
        /// for the OK button.
        /// </summary>
        private async void ConfirmDialog()
        {
            // Validator only exists after the form has rendered, because it is captured by
            // reference in BuildFormContent.
            if (!Validator.Context.Validate())
            {
                return; // has errors...
            }

            UserNotification result = null;

            // The code treats a non-null return as a failed call, and result is assigned inside
            // the lambda, which runs under the facade's processing state.
            var set = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                var entity = new UserNotification
                {
                    IdDomain = AppCommons.AppContext.IdDomain,
                    Body = Model.Body,
                    Created = UtilDateTime.Now,
                    NotificationType = UserNotificationType.UserMessage,
                    Title = Model.Title
                };

                result = await UserNotificationRpc.CreateEmployeeUserNotificationAsync(entity, AppCommons.AppContext.IdCompany, _idEmployeeRecipients);
            });

            // On failure the dialog stays open with the user's text, and the callback is not
            // invoked.
            if (set != null)
                return; // has grpc errors...

            CloseAndNotify(DialogClosedResult.Saved, result);
        }

        private void CancelDialog()
        {
            // An untouched form closes at once without the unsaved-changes prompt.
            if ( ! Validator.Context.IsModified() )
            {
                CloseAndNotify(DialogClosedResult.Cancel, null);
                return;
            }

            // Closing happens only inside the confirmation callback, so if the user declines, the
            // dialog stays open.
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
            {
                CloseAndNotify(DialogClosedResult.Cancel, null);
            });
        }

        private void CloseAndNotify(DialogClosedResult result, UserNotification entity)
        {
            // Hides first, then tells the caller the outcome; the entity is null on cancel.
            Hide();
            _closedCallback?.Invoke(result, entity);
        }
        
        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// Mostra este dialogo.
        /// </summary>
        /// <param name="idEmployeeRecipients">a lista de id dos colaboradores que receberão a mensagem.</param>
        /// <param name="closedCallback">se definido indica qual callback chamar quando o usuario "fechar" o dialogo (ok ou cancel).</param>
        public void Show(IEnumerable<long> idEmployeeRecipients, Action<DialogClosedResult, UserNotification> closedCallback = null)
        {
            _defaultFocusSet = false;
            _idEmployeeRecipients = idEmployeeRecipients;

            IdProvider.Reset();
            // A fresh model means a reopened dialog starts with empty fields instead of the last
            // message.
            Model = new UserMessageEditDialogModel();

            _closedCallback = closedCallback;
            IsVisible = true;

            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // While hidden, nothing is rendered, so the window, form and validator leave the tree
            // until Show sets IsVisible again.
            if ( ! IsVisible )
                return;

            // The sequence numbers are fixed literals that must stay unique and constant across
            // the three builder methods, because Blazor's diffing matches elements by them.
            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "as-user-message-edit-dialog");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            builder.AddAttribute(4, "Title", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddContent(5, MainStrings.UserMessageEditDialog_TitleNew);
            }));
            builder.AddAttribute(6, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();
        }

        private void BuildContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsEditForm>(7);
            builder.AddAttribute(8, "Model", Model);
            builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildFormContent);
            builder.CloseComponent();

            builder.OpenComponent<DefaultWindowButtons>(32);
            // Both buttons sit outside AsEditForm, so validation runs through the captured
            // Validator instead of a form submit.
            builder.AddAttribute(33, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(34, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        private void BuildFormContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(10);
            // The captured reference is refreshed on every render of the form and is used by
            // ConfirmDialog and CancelDialog.
            builder.AddComponentReferenceCapture(11, component => Validator = (AsFluentValidator)component);
            builder.CloseComponent();

            builder.OpenElement(13, "fieldset");
            builder.AddAttribute(14, "class", "as-user-message-edit-dialog__form grid-form");

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "as-user-message-edit-dialog__title");
            builder.OpenComponent<AsTextBox>(17);
            builder.AddAttribute(18, "Id", IdProvider.GetId("title"));
            builder.AddAttribute(19, "Label", DataStrings.UserNotifications_Title);
            builder.AddAttribute(20, "Validate", (Expression<Func<string>>)(() => Model.Title));
            builder.AddAttribute(21, "Value", Model.Title);
            // Each edit writes straight into Model, which is what the validator checks and the
            // IsModified test reflects.
            builder.AddAttribute(22, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Title = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "as-user-message-edit-dialog__body");
            builder.OpenComponent<AsTextArea>(26);
            builder.AddAttribute(27, "Label", DataStrings.UserNotifications_Body);
            builder.AddAttribute(28, "Validate", (Expression<Func<string>>)(() => Model.Body));
            builder.AddAttribute(29, "Value", Model.Body);
            builder.AddAttribute(30, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Body = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
