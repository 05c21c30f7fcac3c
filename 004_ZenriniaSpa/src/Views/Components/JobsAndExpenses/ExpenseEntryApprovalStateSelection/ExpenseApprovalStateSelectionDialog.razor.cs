/*
 * A modal Blazor dialog that lets the user choose an expense approval state (approved, rejected or
 * reset to new) with radio buttons, its render tree built by hand. Show creates a fresh model and
 * makes the window visible. OK first runs the captured FluentValidation validator and stays open
 * on failure, while Cancel closes at once. Both report the result through the parent's callback
 * and then hide the window, and the chosen value is exposed through SelectedApprovalState.
 */
using System;
using System.Linq.Expressions;

using Microsoft.Extensions.Logging;

using Telerik.Blazor.Components;

using Blazored.FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using Gallerio.Zenrinia.DomainModel.Jobs;

using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Model.JobsAndExpenses.Dialogs;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Validation;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseEntryApprovalStateSelection
{
    public sealed class ExpenseApprovalStateSelectionDialog : ComponentBase
    {
        [Inject]
        private ILogger<ExpenseApprovalStateSelectionDialog> Logger { get; set; }
        
        [Parameter]
        public EventCallback<DialogResult> OnDialogClosedCallback { get; set; }

        /// <summary>
        /// Set only by the component reference capture in BuildForm, so it stays null until the
        /// form has rendered at least once after Show.
        /// </summary>
        AsFluentValidator Validator { get; set; }

        /// <summary>
        /// Gates the whole render tree: while false nothing is emitted, so the window and its form
        /// are removed and built again on the next Show.
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Null until Show runs; the getter below and the form-building methods dereference it, so
        /// they must not run before Show.
        /// </summary>
        ExpenseApprovalStateSelectionDialogModel Model { get; set; }

        public Gallerio.Zenrinia.DomainModel.Jobs.ExpenseApprovalState2? SelectedApprovalState
        {
            get
            {
                // Throws NullReferenceException if read before Show has ever run, because Model is
                // still null then.
                return Model.SelectedApprovalState;
            }
        }

        void OkClicked()
        {
            // Runs the validation rules on the model through the validator's EditContext; on
            // failure the messages appear under the radio group and the dialog stays open.
            if (Validator.Context.Validate() == false)
            {
                return;
            }

            Close(DialogResult.Ok);
        }

        void CancelClicked()
        {   
            Close(DialogResult.Cancel);
        }

        void Close(DialogResult result)
        {   
            // Not awaited: the parent's handler starts, and the dialog hides without waiting for
            // that handler to finish.
            OnDialogClosedCallback.InvokeAsync(result);

            IsVisible = false;

            // Needed because Close runs from this component's own handlers while state changes;
            // the re-render with IsVisible false removes the window.
            StateHasChanged();
        }

        public void Show()
        {
            Logger.LogInformation("Showing Expense approval selection dialog.");

            // A new model on each Show resets any earlier selection to null, so every opening
            // starts with nothing chosen.
            Model = new ExpenseApprovalStateSelectionDialogModel();
            
            IsVisible = true;
            
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (IsVisible)
            {
                builder.OpenComponent<TelerikWindow>(0);
                builder.AddAttribute(1, "Width", "350px");
                builder.AddAttribute(2, "Modal", true);
                builder.AddAttribute(3, "Class", "expense-approval-state-selection-dialog");
                builder.AddAttribute(4, "Visible", IsVisible);
                // The window's own close action comes through here and only sets IsVisible to
                // false, so OnDialogClosedCallback is not invoked on that path.
                builder.AddAttribute(5, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => IsVisible = value));
                // The numbers skip 7 and 9–11 because those are used inside the title and actions
                // fragments, which keeps every sequence number in this component distinct and in
                // source order.
                builder.AddAttribute(6, "WindowTitle", (RenderFragment)BuildWindowTitle);
                builder.AddAttribute(8, "WindowActions", (RenderFragment)BuildWindowActions);
                builder.AddAttribute(12, "WindowContent", (RenderFragment)BuildWindowContent);
                builder.CloseComponent();
            }
        }

        void BuildWindowTitle(RenderTreeBuilder builder)
        {
            builder.AddContent(7, AppStrings.ExpenseApprovalStateSelectionDialog_Title);
        }

        void BuildWindowActions(RenderTreeBuilder builder)
        {
            builder.OpenComponent<WindowAction>(9);
            builder.AddAttribute(10, "Name", "Close");
            builder.AddAttribute(11, "Title", AppStrings.Window_Close);
            builder.CloseComponent();
        }

        void BuildWindowContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(13);
            builder.AddAttribute(14, "Model", Model);
            // The EditContext argument is ignored; BuildForm reads Model directly.
            builder.AddAttribute(15, "ChildContent", (RenderFragment<EditContext>)(context => BuildForm));
            builder.CloseComponent();

            // Markup whitespace between the form and the buttons; the buttons sit outside the
            // EditForm, so OK triggers validation by hand in OkClicked.
            builder.AddMarkupContent(46, "\r\n\r\n            ");

            builder.OpenComponent<DefaultWindowButtons>(47);
            builder.AddAttribute(48, "OnClickCancel", EventCallback.Factory.Create(this, CancelClicked));
            builder.AddAttribute(49, "OnClickOk", EventCallback.Factory.Create(this, OkClicked));
            builder.CloseComponent();
        }

        void BuildForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(16);
            // Runs on each render and reassigns Validator to the current instance, so OkClicked
            // always validates against the live form.
            builder.AddComponentReferenceCapture(17, value => Validator = (AsFluentValidator)value);
            builder.CloseComponent();

            builder.AddMarkupContent(18, "\r\n\r\n                ");

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "expense-approval-state-selection-dialog__radio-buttons");

            // The nullable value type lets null stand for no selection, which is the state a fresh
            // model starts in.
            builder.OpenComponent<InputRadioGroup<ExpenseApprovalState2?>>(21);
            builder.AddAttribute(22, "Value", Model.SelectedApprovalState);
            builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<ExpenseApprovalState2?>(this, value => Model.SelectedApprovalState = value));
            // ValueExpression identifies the bound field to the EditContext, so validation results
            // for SelectedApprovalState map to this group and to the ValidationMessage below.
            builder.AddAttribute(24, "ValueExpression", (Expression<Func<ExpenseApprovalState2?>>)(() => Model.SelectedApprovalState));
            builder.AddAttribute(25, "ChildContent", (RenderFragment)BuildRadioButtons);
            builder.CloseComponent();

            builder.AddMarkupContent(43, "\r\n                    ");

            // Shows the messages recorded for SelectedApprovalState, for example when OK is
            // pressed with nothing selected and a rule rejects that.
            builder.OpenComponent<ValidationMessage<ExpenseApprovalState2?>>(44);
            builder.AddAttribute(45, "For", (Expression<Func<ExpenseApprovalState2?>>)(() => Model.SelectedApprovalState));
            builder.CloseComponent();

            builder.CloseElement();
        }

        void BuildRadioButtons(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(26, "\r\n                        Stato approvazione:\r\n                        <br>\r\n\r\n                        ");

            builder.OpenElement(27, "label");
            builder.AddAttribute(28, "class", "color-success");
            builder.OpenComponent<InputRadio<ExpenseApprovalState2>>(29);
            builder.AddAttribute(30, "Value", ExpenseApprovalState2.Approved);
            builder.CloseComponent();
            builder.AddMarkupContent(31, "\r\n                            <i class=\"fas fa-check fa-lg\"></i> Approvato\r\n                        ");
            builder.CloseElement();

            builder.AddMarkupContent(32, "\r\n\r\n                        ");

            builder.OpenElement(33, "label");
            builder.AddAttribute(34, "class", "color-error");
            builder.OpenComponent<InputRadio<ExpenseApprovalState2>>(35);
            builder.AddAttribute(36, "Value", ExpenseApprovalState2.Rejected);
            builder.CloseComponent();
            builder.AddMarkupContent(37, "\r\n                            <i class=\"fas fa-ban fa-lg\"></i> Rifiutato\r\n                        ");
            builder.CloseElement();

            builder.AddMarkupContent(38, "\r\n\r\n                        ");

            builder.OpenElement(39, "label");
            builder.OpenComponent<InputRadio<ExpenseApprovalState2>>(40);
            // Selecting New puts the expense back into its initial state rather than approving or
            // rejecting it.
            builder.AddAttribute(41, "Value", ExpenseApprovalState2.New);
            builder.CloseComponent();
            builder.AddMarkupContent(42, "\r\n                            <i class=\"fas fa-pause-circle fa-lg\"></i> Reimposta come nuovo\r\n                        ");
            builder.CloseElement();
        }
    }
}
