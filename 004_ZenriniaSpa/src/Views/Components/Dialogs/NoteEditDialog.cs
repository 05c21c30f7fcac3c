/*
 * Shows a modal window for viewing or editing a free-text note, and reports the outcome to a
 * callback given when it is opened. Show clears the focus flag, resets the id provider, replaces
 * the model with the given note, stores the title, edit permission and callback, and makes the
 * window visible. The render then builds a form with a text area bound to Model.Note. OK does no
 * validation: both OK and Cancel hide the window and then pass the result and the untrimmed note
 * to the callback. ShowForAuditTrailNote wraps a synchronous callback to open an empty note under
 * a fixed title.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Zenrinia.Spa.Model.Dialogs;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Validation;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Components.Dialogs
{
    public class NoteEditDialog : ComponentBase
    {
        /// <summary>
        /// When non-blank, this is shown as the whole header, replacing both the Notes label and
        /// the title passed to Show.
        /// </summary>
        [Parameter] public string TitleOverride { get; set; } = string.Empty;
        /// <summary>
        /// The default placeholder comes from the resources, and a parent may set its own.
        /// </summary>
        [Parameter] public string Placeholder { get; set; } = AppStrings.NoteEditDialog_NotesPlaceholder;

        [Inject] ICommonsJsInterop CommonsJs { get; set; } = null!;
        [Inject] IdProviderService IdProvider { get; set; } = null!;

        /// <summary>
        /// Show clears this and OnAfterRender sets it, so focus moves to the text area once per
        /// opening and not on every re-render. It starts false, so the first render also makes one
        /// focus call.
        /// </summary>
        private bool _defaultFocusSet;
        private bool IsVisible { get; set; }

        private bool IsEnabled { get; set; }

        /// <summary>
        /// Set only through Show. A non-blank value is shown after the Notes label unless
        /// TitleOverride is set.
        /// </summary>
        private string Title { get; set; } = string.Empty;

        private NoteEditDialogModel Model { get; set; } = new();

        /// <summary>
        /// Captured during a visible render. CancelDialog uses it, but ConfirmDialog does not
        /// validate.
        /// </summary>
        private AsFluentValidator Validator { get; set; } = null!;

        /// <summary>
        /// Null means closing notifies nobody. Each Show replaces it, and with null when no
        /// callback is given.
        /// </summary>
        Func<DialogResult, string, Task>? _closeCallback = null;

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                // The focus target uses the same GetId("notes") key as the text area's Id in the
                // render.
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("notes"), false);
            }
        }

        private void ConfirmDialog()
        {
            // There is no validation step, so any text, including an empty note, is returned with
            // Ok.
            CloseAndNotifyAsync(DialogResult.Ok);
        }

        private void CancelDialog()
        {
            Validator.Context.IsModified();
            CloseAndNotifyAsync(DialogResult.Cancel);
        }

        private async Task CloseAndNotifyAsync(DialogResult result)
        {
            // The window is hidden before the callback runs, so a callback that reopens it through
            // Show leaves it visible.
            Hide();

            if (_closeCallback is null)
            {
                return;
            };

            // The note is passed as typed, with no trimming, for both Ok and Cancel.
            await _closeCallback(result, Model.Note);
        }

        private void Hide()
        {
            IsVisible = false;
            // Re-rendering with IsVisible false removes the whole window and its form.
            StateHasChanged();
        }

        public void Show(string note, string title, bool allowEdit = true,
            Func<DialogResult, string, Task>? closeCallback = null)
        {
            _defaultFocusSet = false;
            IdProvider.Reset();

            // A fresh model per opening drops edits from any earlier opening.
            Model = new() { Note = note };
            Title = title;
            _closeCallback = closeCallback;
            // When false, the text area is disabled and the OK button is disabled rather than
            // hidden.
            IsEnabled = allowEdit;
            IsVisible = true;
            StateHasChanged();
        }

        public void ShowForAuditTrailNote(Action<DialogResult, string> closeCallback)
        {
            // Adapts the Action to the Func that Show stores. The action runs synchronously and
            // the returned task is already complete, so the await in CloseAndNotifyAsync finishes
            // at once.
            Func<DialogResult, string, Task> f = async (res, value) =>
            {
                closeCallback(res, value);
                await Task.CompletedTask;
            };

            // Opens with an empty, editable note and the audit-trail title. A non-blank
            // TitleOverride still takes precedence when the header is rendered.
            Show(string.Empty, AppStrings.NoteEditDialog_TitleForAuditTrailComment, allowEdit: true, closeCallback: f);
        }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Nothing is rendered while hidden, so each opening builds a new form and captures a
            // new validator.
            if (IsVisible)
            {
                __builder.OpenComponent<Zenrinia.Spa.Views.Bases.Window.AsWindowBase>(0);
                __builder.AddAttribute(1, "Width", (object)"400px");
                __builder.AddAttribute(2, "IsModal", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                __builder.AddAttribute(3, "CssClass", (object)"note-edit-dialog");
                __builder.AddAttribute(4, "IsVisible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(IsVisible));
                __builder.AddAttribute(5, "Title", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenElement(6, "div");
                    // Header order is TitleOverride alone if it is non-blank. Otherwise, with
                    // Title "Invoice", the header is the Notes label, " - ", then "Invoice". With
                    // a blank Title, only the Notes label is shown.
                    if(!string.IsNullOrWhiteSpace(TitleOverride))
                { 
                    __builder2.AddContent(7, TitleOverride);
                }
                else if(!string.IsNullOrWhiteSpace(Title))
                { 
                    __builder2.OpenElement(8, "span");
                    __builder2.AddContent(9, Zenrinia.Spa.Resources.AppStrings.Commons_Notes);
                    __builder2.AddContent(10, " - ");
                    __builder2.AddContent(11, Title);
                    __builder2.CloseElement();
                }
                else
                {
                    __builder2.AddContent(12, Zenrinia.Spa.Resources.AppStrings.Commons_Notes);
                }
                __builder2.CloseElement();
                }
                ));
                __builder.AddAttribute(13, "Content", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.EditForm>(14);
                    __builder2.AddAttribute(15, "Model", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>((object)this.Model));
                    __builder2.AddAttribute(16, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Forms.EditContext>)((context) => (__builder3) => {
                        __builder3.OpenComponent<Zenrinia.Spa.Views.Bases.Validation.AsFluentValidator>(17);
                        __builder3.AddComponentReferenceCapture(18, (__value) => {
Validator = (Zenrinia.Spa.Views.Bases.Validation.AsFluentValidator)__value;
        }
        );
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(19, "\r\n\r\n                ");
                        __builder3.OpenElement(20, "fieldset");
                        __builder3.AddAttribute(21, "class", "note-edit-dialog__form grid-form");
{
                        __builder3.OpenElement(22, "div");
                        __builder3.AddAttribute(23, "class", "note-edit-dialog__notes");
                        __builder3.OpenComponent<Telerik.Blazor.Components.TelerikTextArea>(24);
                        __builder3.AddAttribute(25, "Id", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(IdProvider.GetId("notes")));
                        __builder3.AddAttribute(26, "Enabled", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(IsEnabled));
                        __builder3.AddAttribute(27, "PlaceHolder", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Placeholder));
                        __builder3.AddAttribute(28, "Value", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(this.Model.Note));
                        // ValueChanged writes each edit back into Model.Note, which
                        // CloseAndNotifyAsync later returns, and ValueExpression names that same
                        // field for the form.
                        __builder3.AddAttribute(29, "ValueChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<string>((object)this, __value => this.Model.Note = __value, this.Model.Note))));
                        __builder3.AddAttribute(30, "ValueExpression", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<string>>>((() => this.Model.Note)));
                        __builder3.CloseComponent();
                        __builder3.CloseElement();
}
                        __builder3.CloseElement();
                    }
                    ));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(31, "\r\n\r\n            ");
                    __builder2.OpenComponent<Zenrinia.Spa.Views.Bases.Buttons.DefaultWindowButtons>(32);
                    // Disabling OK in read-only mode keeps it on screen, and Cancel stays usable.
                    __builder2.AddAttribute(33, "OkButtonEnabled", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(IsEnabled));
                    __builder2.AddAttribute(34, "OnClickOk", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create((object)this, new System.Action(this.ConfirmDialog))));
                    __builder2.AddAttribute(35, "OnClickCancel", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create((object)this, new System.Action(CancelDialog))));
                    __builder2.CloseComponent();
                }
                ));
                __builder.CloseComponent();
            }
        }
    }
}
