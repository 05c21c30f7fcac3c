/*
 * Shows a modal dialog for entering or editing one name, and reports the outcome to a callback
 * given when it is opened. Show clears the focus flag, resets the id provider, replaces the form
 * model, stores the callback and makes the dialog visible. The render then builds a form with a
 * validator and a text box bound to Model.Name. OK validates first and keeps the dialog open if
 * validation fails. Cancel closes at once. Both paths hide the dialog first and then pass the
 * result and the trimmed name to the callback.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Zenrinia.Spa.Model.Dialogs;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Validation;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Components.Dialogs
{
    public class NameEditDialog : ComponentBase
    {
        /// <summary>
        /// Show sets this to false and OnAfterRender sets it to true, so the input gets focus once
        /// per opening rather than on every re-render. It also starts false, so the component's
        /// first render makes one focus call too.
        /// </summary>
        private bool _defaultFocusSet;

        [Parameter] public string Title { get; set; } = string.Empty;
        [Parameter] public string PlaceHolder { get; set; } = string.Empty;

        [Inject] ICommonsJsInterop CommonsJs { get; set; } = null!;
        [Inject] IdProviderService IdProvider { get; set; } = null!;

        /// <summary>
        /// Stored by Show for the current opening, and null means closing notifies nobody. Each
        /// Show replaces it, so only the latest opening's callback is invoked.
        /// </summary>
        Func<DialogResult, string, Task>? _closeCallback;

        private bool IsVisible { get; set; }

        /// <summary>
        /// Taken from Show's allowEdit. When false, the text box is disabled and the OK button is
        /// not shown, which leaves Cancel as the only way to close.
        /// </summary>
        private bool IsEnabled { get; set; }

        private NameEditDialogModel Model { get; set; } = new NameEditDialogModel();

        /// <summary>
        /// Captured from the validator component during a visible render, so it stays unset until
        /// Show has made the dialog render. ConfirmDialog and CancelDialog only run from buttons
        /// rendered in that same form.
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
            // When validation fails, the dialog stays open, focus goes back to the name input, and
            // the callback is not invoked.
            if (!Validator.Context.Validate())
            {
                SetDefaultFocus();
                return;
            }            

            CloseAndNotifyAsync(DialogResult.Ok);
        }

        private void CancelDialog()
        {
            Validator.Context.IsModified();
            // Cancel skips validation, so even an invalid name reaches the callback, trimmed, with
            // DialogResult.Cancel.
            CloseAndNotifyAsync(DialogResult.Cancel);
        }

        private void SetDefaultFocus()
        {
            // The selector is "#" plus the id from GetId("name"). The text box's Id in the render
            // uses the same key, and both are read after the same Reset in Show.
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), false);
        }

        private async Task CloseAndNotifyAsync(DialogResult result)
        {
            // Hiding comes before the callback, so a callback that calls Show again leaves the
            // dialog visible. In the reverse order, the dialog it had just reopened would be
            // hidden.
            Hide();

            if (_closeCallback is null)
            {
                return;
            };

            // The name is trimmed before it is passed on, so "  Lisbon " becomes "Lisbon". This
            // holds for both Ok and Cancel.
            await _closeCallback(result, Model.Name.Trim());
        }

        private void Hide()
        {
            IsVisible = false;
            // Requests a re-render. Since BuildRenderTree emits nothing while IsVisible is false,
            // the whole dialog, including the form and validator, is removed.
            StateHasChanged();
        }

        public void Show(string name, string title, bool allowEdit = true,
            Func<DialogResult, string, Task>? closeCallback = null)
        {
            _defaultFocusSet = false;
            IdProvider.Reset();

            // A new model per opening discards edits from any earlier opening, including a
            // cancelled one.
            Model = new() { Name = name };
            // Overwrites the Title parameter with the caller's value. An empty or whitespace title
            // makes the render fall back to the default resource title.
            Title = title;
            _closeCallback = closeCallback;
            IsEnabled = allowEdit;
            IsVisible = true;
            StateHasChanged();
        }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Nothing is rendered while hidden, so each Show builds a fresh form and captures a
            // new validator reference.
            if (IsVisible)
            {
                __builder.OpenComponent<Zenrinia.Spa.Views.Bases.Dialog.AsDialogBase>(0);
                __builder.AddAttribute(1, "CssClass", (object)"name-edit-dialog");
                __builder.AddAttribute(2, "IsVisible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(IsVisible));
                __builder.AddAttribute(3, "DialogTitle", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenElement(4, "div");
                    if(!string.IsNullOrWhiteSpace(Title))
                { 
                    __builder2.OpenElement(5, "span");
                    __builder2.AddContent(6, Title);
                    __builder2.CloseElement();
                }
                else
                {
                    __builder2.OpenElement(7, "span");
                    __builder2.AddContent(8, Zenrinia.Spa.Resources.AppStrings.NameEditDialog_DefaultTitle);
                    __builder2.CloseElement();
                }
                __builder2.CloseElement();
                }
                ));
                __builder.AddAttribute(9, "DialogContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.EditForm>(10);
                    __builder2.AddAttribute(11, "Model", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>((object)this.Model));
                    __builder2.AddAttribute(12, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Forms.EditContext>)((context) => (__builder3) => {
                        __builder3.OpenComponent<Zenrinia.Spa.Views.Bases.Validation.AsFluentValidator>(13);
                        __builder3.AddComponentReferenceCapture(14, (__value) => {
Validator = (Zenrinia.Spa.Views.Bases.Validation.AsFluentValidator)__value;
        }
        );
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(15, "\r\n                ");
                        __builder3.OpenElement(16, "fieldset");
                        __builder3.AddAttribute(17, "class", "name-edit-dialog__form grid-form");
{
                        __builder3.OpenElement(18, "div");
                        __builder3.AddAttribute(19, "class", "name-edit-dialog__name");
                        __builder3.OpenComponent<Zenrinia.Spa.Views.Bases.Controls.AsTextBox>(20);
                        __builder3.AddAttribute(21, "Id", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(IdProvider.GetId("name")));
                        __builder3.AddAttribute(22, "IsEnabled", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(IsEnabled));
                        __builder3.AddAttribute(23, "PlaceHolder", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(PlaceHolder));
                        // The expression names Model.Name as the field the text box works with.
                        // Value and ValueChanged write each edit back into Model.Name, so
                        // ConfirmDialog validates the latest text.
                        __builder3.AddAttribute(24, "Validate", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<string>>>((() => this.Model.Name)));
                        __builder3.AddAttribute(25, "Value", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(this.Model.Name));
                        __builder3.AddAttribute(26, "ValueChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<string>((object)this, __value => this.Model.Name = __value, this.Model.Name))));
                        __builder3.CloseComponent();
                        __builder3.CloseElement();
}
                        __builder3.CloseElement();
                    }
                    ));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(27, "\r\n\r\n            ");
                    __builder2.OpenComponent<Zenrinia.Spa.Views.Bases.Buttons.DefaultWindowButtons>(28);
                    __builder2.AddAttribute(29, "OkButtonVisible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(IsEnabled));
                    // OK goes to ConfirmDialog, which validates first; Cancel goes to
                    // CancelDialog, which does not.
                    __builder2.AddAttribute(30, "OnClickOk", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create((object)this, new System.Action(this.ConfirmDialog))));
                    __builder2.AddAttribute(31, "OnClickCancel", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create((object)this, new System.Action(CancelDialog))));
                    __builder2.CloseComponent();
                }
                ));
                __builder.CloseComponent();
            }
        }
    }
}
