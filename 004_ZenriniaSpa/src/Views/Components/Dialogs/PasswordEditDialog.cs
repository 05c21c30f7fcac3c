/*
 * Shows a modal dialog for entering a password, with a masked text box and a strength indicator,
 * and reports the outcome to a callback given when it is opened. Show clears the focus flag,
 * resets the id provider, replaces the model, replaces the title only when one is given, stores
 * the callback and makes the dialog visible. OK validates first and keeps the dialog open if
 * validation fails. A successful OK and Cancel both hide the dialog and then invoke the callback
 * synchronously with the result and the trimmed password. The callback is a plain Action, and
 * there is no read-only mode.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Model.Dialogs;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Validation;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Components.Dialogs
{
    public class PasswordEditDialog : ComponentBase
    {
        /// <summary>
        /// Cleared in Show and set in OnAfterRender, so focus goes to the password box once per
        /// opening. It starts false, so the first render also makes one focus call.
        /// </summary>
        private bool _defaultFocusSet;

        /// <summary>
        /// Replaced by Show only when a non-null title is passed; otherwise a title from the parent
        /// or an earlier Show stays.
        /// </summary>
        [Parameter] public string Title { get; set; } = string.Empty;
        [Parameter] public string PlaceHolder { get; set; } = string.Empty;

        [Inject] ICommonsJsInterop CommonsJs { get; set; } = null!;
        [Inject] IdProviderService IdProvider { get; set; } = null!;

        /// <summary>
        /// A synchronous callback, and null means closing notifies nobody. Each Show replaces it,
        /// and with null when none is given.
        /// </summary>
        Action<DialogResult, string>? _closeCallback;

        private bool IsVisible { get; set; }

        private PasswordEditDialogModel Model { get; set; } = new PasswordEditDialogModel();

        /// <summary>
        /// Captured during a visible render. The buttons that call ConfirmDialog and CancelDialog
        /// exist only in that same render.
        /// </summary>
        private AsFluentValidator Validator { get; set; } = null!;

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                SetDefaultFocus();
            }
        }

        private void ConfirmDialog()
        {
            // When validation fails, the dialog stays open, focus returns to the password box, and
            // no callback runs.
            if (!Validator.Context.Validate())
            {
                SetDefaultFocus();
                return;
            }            

            CloseAndNotifyAsync(DialogResult.Ok);
        }

        private void CancelDialog()
        {
            // Cancel skips validation, so the typed password is still passed, trimmed, with
            // DialogResult.Cancel.
            Validator.Context.IsModified();
            CloseAndNotifyAsync(DialogResult.Cancel);
        }

        private void SetDefaultFocus()
        {
            // Uses the GetId("password") key, which is also used for the text box's Id in the
            // render.
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("password"), false);
        }

        /// <summary>
        /// Runs synchronously, so the callback has finished by the time this returns.
        /// </summary>
        private void CloseAndNotifyAsync(DialogResult result)
        {
            // Hiding first lets a callback that calls Show again leave the dialog visible.
            Hide();

            if (_closeCallback is null)
            {
                return;
            };

            // Leading and trailing whitespace is removed, so "  abc1 " is reported as "abc1". Such
            // spaces are never part of the returned value.
            _closeCallback(result, Model.Password.Trim());
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        public void Show(string password, string? title = null, Action<DialogResult, string>? closeCallback = null)
        {
            _defaultFocusSet = false;
            IdProvider.Reset();

            // A fresh model per opening. The password passed in fills the masked box and is also
            // fed to the strength checker.
            Model = new() { Password = password  };
            // A null title keeps the current Title. An empty string replaces it, which makes the
            // render fall back to the default resource title.
            if (title != null)
            {
                Title = title;
            }
            _closeCallback = closeCallback;
            IsVisible = true;
            StateHasChanged();
        }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Nothing is rendered while hidden, so each opening builds a new form, validator and
            // strength checker.
            if (IsVisible)
            {
                __builder.OpenComponent<Zenrinia.Spa.Views.Bases.Dialog.AsDialogBase>(0);
                __builder.AddAttribute(1, "CssClass", (object)"as-password-edit-dialog");
                __builder.AddAttribute(2, "IsVisible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(IsVisible));
                __builder.AddAttribute(3, "Width", (object)"400px");
                __builder.AddAttribute(4, "DialogTitle", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenElement(5, "div");
                    if(!string.IsNullOrWhiteSpace(Title))
                { 
                    __builder2.OpenElement(6, "span");
                    __builder2.AddContent(7, Title);
                    __builder2.CloseElement();
                }
                else
                {
                    __builder2.OpenElement(8, "span");
                    __builder2.AddContent(9, Zenrinia.Spa.Resources.AppStrings.PasswordEditDialog_DefaultTitle);
                    __builder2.CloseElement();
                }
                __builder2.CloseElement();
                }
                ));
                __builder.AddAttribute(10, "DialogContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.EditForm>(11);
                    __builder2.AddAttribute(12, "Model", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>((object)this.Model));
                    __builder2.AddAttribute(13, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Forms.EditContext>)((context) => (__builder3) => {
                        __builder3.OpenComponent<Zenrinia.Spa.Views.Bases.Validation.AsFluentValidator>(14);
                        __builder3.AddComponentReferenceCapture(15, (__value) => {
Validator = (Zenrinia.Spa.Views.Bases.Validation.AsFluentValidator)__value;
        }
        );
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(16, "\r\n\r\n                ");
                        __builder3.OpenElement(17, "fieldset");
                        __builder3.AddAttribute(18, "class", "as-password-edit-dialog__form grid-form");
{
                        __builder3.OpenElement(19, "div");
                        __builder3.AddAttribute(20, "class", "as-password-edit-dialog__password");
                        __builder3.OpenComponent<Zenrinia.Spa.Views.Bases.Controls.AsTextBox>(21);
                        __builder3.AddAttribute(22, "Id", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(IdProvider.GetId("password")));
                        // Asks the text box to mask its input. The Validate expression that
                        // follows names Model.Password as the field it works with.
                        __builder3.AddAttribute(23, "IsPassword", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                        __builder3.AddAttribute(24, "Label", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Zenrinia.Spa.Resources.AppStrings.Commons_Password));
                        __builder3.AddAttribute(25, "Validate", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<string>>>((() => this.Model.Password)));
                        __builder3.AddAttribute(26, "Value", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(this.Model.Password));
                        // Each edit is written into Model.Password, and the next render passes
                        // that value to the strength checker below.
                        __builder3.AddAttribute(27, "ValueChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<string>((object)this, __value => this.Model.Password = __value, this.Model.Password))));
                        __builder3.CloseComponent();
                        __builder3.CloseElement();
}

                        __builder3.AddMarkupContent(28, "\r\n\r\n                    ");
{
                        __builder3.OpenElement(29, "div");
                        __builder3.AddAttribute(30, "class", "as-password-edit-dialog__password-strength");
                        __builder3.OpenComponent<Zenrinia.Spa.Views.Bases.Controls.AsPasswordStrengthChecker>(31);
                        __builder3.AddAttribute(32, "CssClass", (object)"as-password-edit-dialog__progress-bar");
                        // The checker gets the password untrimmed, as typed, while the callback
                        // gets the trimmed value.
                        __builder3.AddAttribute(33, "Password", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(this.Model.Password));
                        __builder3.CloseComponent();
                        __builder3.CloseElement();
}
                        __builder3.CloseElement();
                    }
                    ));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(34, "\r\n\r\n            ");
                    __builder2.OpenComponent<Zenrinia.Spa.Views.Bases.Buttons.DefaultWindowButtons>(35);
                    // No visibility or enabled flag is passed for OK, since this dialog has no
                    // IsEnabled state. OK always routes to the validation in ConfirmDialog.
                    __builder2.AddAttribute(36, "OnClickOk", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create((object)this, new System.Action(this.ConfirmDialog))));
                    __builder2.AddAttribute(37, "OnClickCancel", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create((object)this, new System.Action(CancelDialog))));
                    __builder2.CloseComponent();
                }
                ));
                __builder.CloseComponent();
            }
        }
    }
}
