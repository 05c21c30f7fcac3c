/*
 * Shows a modal window for changing or resetting a user's password, built directly as a Blazor
 * render tree. `Show` stores the username, resets the id provider, creates a fresh model and makes
 * the window visible. `BuildRenderTree`, `BuildContent` and `BuildForm` then render the form, with
 * its validator, password boxes and strength meter, and the OK/Cancel buttons. After that render,
 * `OnAfterRender` moves focus once into the first field. OK runs `ConfirmDialog`, which validates
 * the form, calls `RenewUserPasswordAsync` and reports the outcome through toasts and `Closed`.
 * Cancel raises `Closed(false)` and then hides the window.
 */
using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Application;
using Zenrinia.Spa.Rpc.Application.Data;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.Application.Dialogs;

/// <summary>
///     Dialog window that allows changing the password of an user.
/// </summary>
public class UserChangePasswordDialog : ComponentBase {
    /// <summary>
    /// Cleared by `Show` and set on the first render after it, so focus moves only once per opening
    /// and not on every later re-render, such as while the user types.
    /// </summary>
    private bool _defaultFocusSet;

    // For reset password
    private string _username = string.Empty;

    [Inject]
    private ILogger<UserChangePasswordDialog> Logger { get; set; } = null!;

    [Inject]
    private IAppCommonsService Commons { get; set; } = null!;

    [Inject]
    private IdProviderService IdProvider { get; set; } = null!;

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; } = null!;

    [Inject]
    private IAppRpc AppRpc { get; set; } = null!;

    /// <summary>
    ///     Event callback that is invoked when the dialog is closed; the argument tells whether the password was updated.
    /// </summary>
    [Parameter]
    public EventCallback<bool> Closed { get; set; }

    /// <summary>
    /// While false, `BuildRenderTree` emits nothing. `Show` sets it to true and `Hide` sets it to
    /// false.
    /// </summary>
    private bool IsVisible { get; set; }
    /// <summary>
    /// Stays null until the first `Show`. Every `Show` replaces it with a new instance, so input
    /// from a previous opening is discarded.
    /// </summary>
    private UserChangePasswordModel Model { get; set; } = null!;

    /// <summary>
    /// Assigned by the reference capture in `BuildForm`, so it only exists once the form has
    /// rendered. `ConfirmDialog` relies on it being set.
    /// </summary>
    private AsFluentValidator Validator { get; set; } = null!;


    /// <inheritdoc/>
    protected override void OnAfterRender(bool firstRender) {
        // If invisible, do nothing
        if (Model is null) {
            return;
        }

        // `Model` keeps its value after `Hide`, so the null check above only skips renders before
        // the first `Show`. From then on, this flag is the only thing that limits focusing.
        if (!_defaultFocusSet) {
            _defaultFocusSet = true;
            // This runs after rendering because the input elements must already exist in the DOM
            // before the JS interop can focus them.
            SetDefaultFocus();
        }
    }

    /// <summary>
    /// This is `async void` because it is wrapped in an `EventCallback`. If validation fails, it
    /// returns before the spinner is shown, and the dialog stays open.
    /// </summary>
    private async void ConfirmDialog() {
        if (!Validator.Context.Validate()) {
            return;
        }

        Commons.ApplicationStateFacade.ShowSpinner();

        try {
            // The call sends the stored `_username` and the model's passwords. When the
            // old-password field is hidden, `OldPassword` still holds the value given to `Show`.
            RenewUserPasswordResult resultRenew =
                await AppRpc.RenewUserPasswordAsync(_username, Model.OldPassword, Model.NewPassword);

            if (resultRenew.Success) {
                Commons.ApplicationStateFacade.ShowToast(AppStrings.ChangePasswordDialog_PasswordUpdatedMessage,
                    ToastMessageType.Success);
                await Closed.InvokeAsync(true);
            }
            else {
                // On an authentication failure, the method returns before `Closed` and `Hide`, so
                // the window stays open for another try. The `finally` block still hides the
                // spinner.
                if (resultRenew.AuthenticationFailed) {
                    Commons.ApplicationStateFacade.ShowToast(AppStrings.ChangePasswordDialog_PasswordChangeFailed,
                        ToastMessageType.Error);
                    return;
                }

                // Any other failure raises `Closed(false)` and then falls through to `Hide`.
                Commons.ApplicationStateFacade.ShowToast(AppStrings.Error_OperationFailed, ToastMessageType.Error);
                await Closed.InvokeAsync(false);
            }

            // Reached after a success and after a failure that is not an authentication failure.
            Hide();
        }
        catch (Exception ex) {
            // `Hide` is not called on this path, so the window remains visible after
            // `Closed(false)` is raised.
            Logger.LogError(ex, "Change password failed");
            Commons.ApplicationStateFacade.ShowToast(AppStrings.Error_OperationFailed, ToastMessageType.Error);
            await Closed.InvokeAsync(false);
        }
        finally {
            // Runs on every path out of the try block, including the early return after an
            // authentication failure.
            Commons.ApplicationStateFacade.HideSpinner();
        }
    }

    /// <summary>
    /// The parent receives `Closed(false)` before the window is hidden.
    /// </summary>
    private async void CancelDialog() {
        Commons.ApplicationStateFacade.ShowToast(AppStrings.ChangePasswordDialog_PasswordUpdateCancelled,
            ToastMessageType.Information);

        await Closed.InvokeAsync(false);
        Hide();
    }

    /// <summary>
    ///     Hides this dialog and refreshes the component
    /// </summary>
    private void Hide() {
        IsVisible = false;
        // Needed because `Hide` is called from code paths, not only from a parameter change, so
        // Blazor would not otherwise re-render.
        StateHasChanged();
    }

    /// <summary>
    ///     Set default focus on the edit control.
    /// </summary>
    public void SetDefaultFocus() {
        if (Model.AskOldPassword) {
            // The same "old-password" key is passed to `GetId` in `BuildForm`, so this selector
            // targets the `Id` given to that text box.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("old-password")}");
        }
        else {
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("new-password")}");
        }
    }

    /// <summary>
    ///     Show the dialog
    /// </summary>
    /// <param name="username">Username for reset or change password API method, can be null in some cases</param>
    /// <param name="oldPassword">Old password, can be null in "Reset password" case</param>
    /// <param name="askOldPassword">Asks also old password to the user</param>
    public void Show(string username, string oldPassword, bool askOldPassword = false) {
        _defaultFocusSet = false;
        _username = username;
        // Called before the new model is created and rendered, ahead of every `GetId` call made by
        // the coming render.
        IdProvider.Reset();
        // For example, `Show("u", "x")` leaves `AskOldPassword` false. The old-password field is
        // not rendered, but "x" is still sent as the old password.
        Model = new UserChangePasswordModel(oldPassword) { AskOldPassword = askOldPassword };
        IsVisible = true;
        StateHasChanged();
    }

    /// <inheritdoc/>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        if (!IsVisible) {
            return;
        }

        // With `AskOldPassword` true, the class becomes "user-change-password-dialog
        // user-change-password-dialog__with-old-password-field".
        string cssClass = "user-change-password-dialog";
        if (Model.AskOldPassword) {
            cssClass += " user-change-password-dialog__with-old-password-field";
        }

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "Width", "330px");
        builder.AddAttribute(2, "IsModal", true);
        // This is always true at this point, because hidden renders return above.
        builder.AddAttribute(3, "IsVisible", IsVisible);
        builder.AddAttribute(4, "CssClass", cssClass);
        builder.AddAttribute(5, "Title",
            (RenderFragment)(title => title.AddContent(0, AppStrings.ChangePasswordDialog_UpdatePassword)));
        builder.AddAttribute(6, "Content", (RenderFragment)BuildContent);
        builder.CloseComponent();
    }

    /// <summary>
    ///     Builds the window content: the edit form and the window buttons.
    /// </summary>
    private void BuildContent(RenderTreeBuilder builder) {
        builder.OpenComponent<AsEditForm>(0);
        builder.AddAttribute(1, "Model", Model);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)BuildForm);
        builder.CloseComponent();

        builder.OpenComponent<DefaultWindowButtons>(3);
        builder.AddAttribute(4, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        builder.AddAttribute(5, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        builder.CloseComponent();
    }

    /// <summary>
    ///     Builds the form fields with their validator.
    /// </summary>
    private void BuildForm(RenderTreeBuilder builder) {
        builder.OpenComponent<AsFluentValidator>(0);
        // Captures the validator instance that `ConfirmDialog` calls `Validate` on.
        builder.AddComponentReferenceCapture(1, component => Validator = (AsFluentValidator)component);
        builder.CloseComponent();

        builder.OpenElement(2, "fieldset");
        builder.AddAttribute(3, "class", "user-change-password-dialog__form grid-form");

        if (Model.AskOldPassword) {
            // Each region gives its `AddPasswordBox` call its own sequence-number scope, because
            // every call reuses sequence numbers 0 to 8.
            builder.OpenRegion(4);
            AddPasswordBox(builder, "user-change-password-dialog__old-password", IdProvider.GetId("old-password"),
                AppStrings.ChangePasswordDialog_OldPassword, () => Model.OldPassword, Model.OldPassword,
                value => Model.OldPassword = value);
            builder.CloseRegion();
        }

        builder.OpenRegion(5);
        AddPasswordBox(builder, "user-change-password-dialog__new-password", IdProvider.GetId("new-password"),
            AppStrings.ChangePasswordDialog_NewPassword, () => Model.NewPassword, Model.NewPassword,
            value => Model.NewPassword = value);
        builder.CloseRegion();

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "user-change-password-dialog__password-strength");
        builder.OpenComponent<AsPasswordStrengthChecker>(8);
        builder.AddAttribute(9, "CssClass", "as-password-edit-dialog__progress-bar");
        // Receives the current `NewPassword` on each render, so the meter follows what the user
        // types.
        builder.AddAttribute(10, "Password", Model.NewPassword);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenRegion(11);
        // A null id makes `AddPasswordBox` skip the `Id` attribute. This box is never a focus
        // target.
        AddPasswordBox(builder, "user-change-password-dialog__password-confirmation", null,
            AppStrings.ChangePasswordDialog_ConfirmPassword, () => Model.ConfirmPassword, Model.ConfirmPassword,
            value => Model.ConfirmPassword = value);
        builder.CloseRegion();

        builder.CloseElement();
    }

    /// <summary>
    ///     Adds a password text box wrapped in a div with the given CSS class.
    /// </summary>
    private void AddPasswordBox(RenderTreeBuilder builder, string cssClass, string? id, string label,
        Expression<Func<string>> validate, string value, Action<string> setValue) {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", cssClass);
        builder.OpenComponent<AsTextBox>(2);
        if (id is not null) {
            builder.AddAttribute(3, "Id", id);
        }

        builder.AddAttribute(4, "Label", label);
        builder.AddAttribute(5, "IsPassword", true);
        // The expression tells the text box which model property to validate against.
        builder.AddAttribute(6, "Validate", validate);
        builder.AddAttribute(7, "Value", value);
        // `ValueChanged` writes the typed text back into the model through `setValue`. Together
        // with `Value`, this forms a two-way binding.
        builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create(this, setValue));
        builder.CloseComponent();
        builder.CloseElement();
    }
}

/// <summary>
///     ViewModel for dialog <see cref="UserChangePasswordDialog" />
/// </summary>
public class UserChangePasswordModel {
    /// <summary>
    ///     Initialize a model, storing old password as given parameter.
    /// </summary>
    public UserChangePasswordModel(string oldPassword) {
        // Overrides the empty-string initializer with the given value, which may be null.
        OldPassword = oldPassword;
    }

    public string OldPassword { get; set; } = string.Empty;
    public string NewPassword { get; set; } = string.Empty;
    public string ConfirmPassword { get; set; } = string.Empty;

    /// <summary>
    ///     If true, old password is asked to the user
    /// </summary>
    public bool AskOldPassword { get; set; }
}
