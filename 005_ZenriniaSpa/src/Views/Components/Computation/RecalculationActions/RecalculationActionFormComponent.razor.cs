/*
 * Renders an edit form for a recalculation action, with a fluent validator and one input per field
 * of the model. Each input writes its changes straight into Model.RecalculationAction or into the
 * voice id properties of Model, so the parent's object changes in place. The parent drives the
 * form from outside: Validate and IsModified defer to the captured validator, SetDefaultFocus
 * focuses the description box through JavaScript interop, and the edit-operand button only raises
 * OnEditFormulaClicked. Both Validate and IsModified read the validator reference captured during
 * rendering, so they must not be called before the first render. ReadOnly disables every input and
 * removes the edit-operand button.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq.Expressions;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Gallerio.Zenrinia.Data;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Components.Computation.Formulas;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services;

namespace Zenrinia.Spa.Views.Components.Computation.RecalculationActions
{
    public class RecalculationActionFormComponent : ComponentBase
    {
        #region members

        /// <summary>
        /// GetId("description") is called both when rendering the text box Id and in
        /// SetDefaultFocus, so that the two agree.
        /// </summary>
        [Inject] private IdProviderService IdProvider { get; set; } = null!;
        [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;

        /// <summary>
        /// Every ValueChanged below assigns into this instance rather than a copy, so the parent
        /// sees edits in the object it passed in.
        /// </summary>
        [Parameter] public RecalculationActionEditDialogModel Model { get; set; } = new RecalculationActionEditDialogModel();

        [Parameter] public bool ReadOnly { get; set; }

        /// <summary>
        /// The component opens no editor of its own. Showing one is left entirely to this callback.
        /// </summary>
        [Parameter] public Action? OnEditFormulaClicked { get; set; }

        /// <summary>
        /// Assigned by the reference capture inside the form content. Until that render happens it
        /// is null, and Validate or IsModified would throw NullReferenceException.
        /// </summary>
        AsFluentValidator Validator { get; set; } = null!;

        private bool IsEnabled => !ReadOnly;

        #endregion

        #region methods

        /// <summary>
        /// The mouse arguments are ignored. If no callback was supplied, the click has no effect.
        /// </summary>
        private void HandleEditOperandButtonClicked(MouseEventArgs args)
        {
            OnEditFormulaClicked?.Invoke();
        }



        public void SetDefaultFocus()
        {
            // Turns the description id into a CSS id selector, so it must match the Id given to
            // that text box at render time.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("description")}", true);
        }

        public bool Validate()
        {
            // The result comes entirely from the captured validator's context.
            return Validator.Context.Validate();
        }

        public bool IsModified()
        {
            // Reports whatever the captured validator's context tracks as modified; this component
            // keeps no change flag of its own.
            return Validator.Context.IsModified();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Model is handed to the edit form, and the validator is rendered first inside its
            // content, before any input.
            builder.OpenComponent<AsEditForm>(0);
            builder.AddAttribute(1, "Model", Model);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(form =>
            {
                form.OpenComponent<AsFluentValidator>(3);
                form.AddComponentReferenceCapture(4, value => Validator = (AsFluentValidator)value);
                form.CloseComponent();
                form.AddMarkupContent(5, "\r\n\r\n    ");
                form.OpenElement(6, "fieldset");
                form.AddAttribute(7, "class", "as-recalculation-action-edit-dialog__form grid-form");

                form.OpenElement(8, "div");
                form.AddAttribute(9, "class", "as-recalculation-action-edit-dialog__priority");
                // Priority is an integer input with a minimum of 1. Its Validate expression ties
                // the field to RecalculationAction.Priority for messages.
                form.OpenComponent<AsNumericTextBox<int>>(10);
                form.AddAttribute(11, "Label", DataStrings.RecalculationActions_Priority);
                form.AddAttribute(12, "Min", 1);
                form.AddAttribute(13, "IsEnabled", IsEnabled);
                form.AddAttribute(14, "Validate", (Expression<Func<int>>)(() => Model.RecalculationAction.Priority));
                form.AddAttribute(15, "Value", Model.RecalculationAction.Priority);
                form.AddAttribute(16, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.RecalculationAction.Priority = value));
                form.CloseComponent();
                form.CloseElement();
                form.AddMarkupContent(17, "\r\n\r\n        ");

                form.OpenElement(18, "div");
                form.AddAttribute(19, "class", "as-recalculation-action-edit-dialog__description");
                form.OpenComponent<AsTextBox>(20);
                // This is the element that SetDefaultFocus targets.
                form.AddAttribute(21, "Id", IdProvider.GetId("description"));
                form.AddAttribute(22, "Label", DataStrings.RecalculationActions_Description);
                form.AddAttribute(23, "IsEnabled", IsEnabled);
                form.AddAttribute(24, "Validate", (Expression<Func<string>>)(() => Model.RecalculationAction.Description));
                form.AddAttribute(25, "Value", Model.RecalculationAction.Description);
                form.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.RecalculationAction.Description = value));
                form.CloseComponent();
                form.CloseElement();
                form.AddMarkupContent(27, "\r\n\r\n        ");

                form.OpenElement(28, "div");
                form.AddAttribute(29, "class", "as-recalculation-action-edit-dialog__action-type");
                // Choices come from Model.ActionTypes as typed value/label items, and the chosen
                // RecalculationActionType2 is written back to ActionType.
                form.OpenComponent<AsDropDownList<TypedValueLabelItem<RecalculationActionType2>, RecalculationActionType2>>(30);
                form.AddAttribute(31, "Data", Model.ActionTypes);
                form.AddAttribute(32, "IsEnabled", IsEnabled);
                form.AddAttribute(33, "Label", DataStrings.RecalculationActions_ActionType);
                form.AddAttribute(34, "Value", Model.RecalculationAction.ActionType);
                form.AddAttribute(35, "ValueChanged", EventCallback.Factory.Create<RecalculationActionType2>(this, value => Model.RecalculationAction.ActionType = value));
                form.CloseComponent();
                form.CloseElement();
                form.AddMarkupContent(36, "\r\n\r\n        ");

                form.OpenElement(37, "div");
                form.AddAttribute(38, "class", "as-recalculation-action-edit-dialog__id-input-voice");
                // The input and output combos share the BaseVoices list but bind separate nullable
                // ids, so either can be left null independently.
                form.OpenComponent<AsComboBox<LongValueLabel, long?>>(39);
                form.AddAttribute(40, "Data", Model.BaseVoices);
                form.AddAttribute(41, "IsEnabled", IsEnabled);
                form.AddAttribute(42, "Label", DataStrings.RecalculationActions_IdInputVoice);
                form.AddAttribute(43, "Value", Model.IdInputVoiceValue);
                form.AddAttribute(44, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdInputVoiceValue = value));
                form.CloseComponent();
                form.CloseElement();
                form.AddMarkupContent(45, "\r\n\r\n        ");

                form.OpenElement(46, "div");
                form.AddAttribute(47, "class", "as-recalculation-action-edit-dialog__id-output-voice");
                form.OpenComponent<AsComboBox<LongValueLabel, long?>>(48);
                form.AddAttribute(49, "Data", Model.BaseVoices);
                form.AddAttribute(50, "IsEnabled", IsEnabled);
                form.AddAttribute(51, "Label", DataStrings.RecalculationActions_IdOutputVoice);
                form.AddAttribute(52, "Value", Model.IdOutputVoiceValue);
                form.AddAttribute(53, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdOutputVoiceValue = value));
                form.CloseComponent();
                form.CloseElement();
                form.AddMarkupContent(54, "\r\n\r\n\r\n        ");

                form.OpenElement(55, "div");
                form.AddAttribute(56, "class", "as-recalculation-action-edit-dialog__operand");
                // The operand and remarks text areas take ReadOnly instead of IsEnabled; they
                // receive the negation of IsEnabled, which equals ReadOnly.
                form.OpenComponent<AsTextArea2>(57);
                form.AddAttribute(58, "Label", DataStrings.RecalculationActions_Operand);
                form.AddAttribute(59, "ReadOnly", !IsEnabled);
                form.AddAttribute(60, "Validate", (Expression<Func<string>>)(() => Model.RecalculationAction.Operand));
                form.AddAttribute(61, "Value", Model.RecalculationAction.Operand);
                form.AddAttribute(62, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.RecalculationAction.Operand = value));
                form.CloseComponent();
                form.CloseElement();

                // In read-only mode the editor button is left out entirely, not just disabled. Its
                // fixed sequence numbers keep the later frames aligned when ReadOnly changes
                // between renders.
                if (!ReadOnly)
                {
                    form.OpenElement(63, "div");
                    form.AddAttribute(64, "class", "as-recalculation-action-edit-dialog__edit-operand-button");
                    form.OpenComponent<AsButton>(65);
                    form.AddAttribute(66, "IconClass", "fas fa-pen");
                    form.AddAttribute(67, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleEditOperandButtonClicked));
                    form.AddAttribute(68, "ChildContent", (RenderFragment)(button =>
                    {
                        // The caption is literal markup, not a resource string like the other
                        // labels.
                        button.AddMarkupContent(69, "\r\n                    Modifica nell'editor\r\n                ");
                    }));
                    form.CloseComponent();
                    form.CloseElement();
                }

                form.OpenElement(70, "div");
                form.AddAttribute(71, "class", "as-recalculation-action-edit-dialog__is-incremental-operand");
                // Checkboxes take Enabled rather than IsEnabled, but they get the same value
                // derived from ReadOnly.
                form.OpenComponent<AsCheckBox>(72);
                form.AddAttribute(73, "Label", DataStrings.RecalculationActions_IsIncrementalOperand);
                form.AddAttribute(74, "Enabled", IsEnabled);
                form.AddAttribute(75, "Value", Model.RecalculationAction.IsIncrementalOperand);
                form.AddAttribute(76, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.RecalculationAction.IsIncrementalOperand = value));
                form.CloseComponent();
                form.CloseElement();
                form.AddMarkupContent(77, "\r\n\r\n        ");

                form.OpenElement(78, "div");
                form.AddAttribute(79, "class", "as-recalculation-action-edit-dialog__remarks");
                form.OpenComponent<AsTextArea2>(80);
                form.AddAttribute(81, "Label", DataStrings.RecalculationActions_Remarks);
                form.AddAttribute(82, "ReadOnly", !IsEnabled);
                form.AddAttribute(83, "Validate", (Expression<Func<string>>)(() => Model.RecalculationAction.Remarks));
                form.AddAttribute(84, "Value", Model.RecalculationAction.Remarks);
                form.AddAttribute(85, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.RecalculationAction.Remarks = value));
                form.CloseComponent();
                form.CloseElement();
                form.AddMarkupContent(86, "\r\n\r\n        ");

                form.OpenElement(87, "div");
                form.AddAttribute(88, "class", "as-recalculation-action-edit-dialog__disabled");
                form.OpenComponent<AsCheckBox>(89);
                form.AddAttribute(90, "Label", Resources.AppStrings.Commons_Disabled);
                form.AddAttribute(91, "Enabled", IsEnabled);
                // Among the checkboxes, only Disabled gets a Validate expression, tying it to
                // RecalculationAction.Disabled.
                form.AddAttribute(92, "Validate", (Expression<Func<bool>>)(() => Model.RecalculationAction.Disabled));
                form.AddAttribute(93, "Value", Model.RecalculationAction.Disabled);
                form.AddAttribute(94, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.RecalculationAction.Disabled = value));
                form.CloseComponent();
                form.CloseElement();
                form.AddMarkupContent(95, "\r\n\r\n        ");

                form.OpenElement(96, "div");
                form.AddAttribute(97, "class", "as-recalculation-action-edit-dialog__process-backwards");
                form.OpenComponent<AsCheckBox>(98);
                form.AddAttribute(99, "Label", DataStrings.RecalculationActions_ProcessBackwards);
                form.AddAttribute(100, "Enabled", IsEnabled);
                form.AddAttribute(101, "Value", Model.RecalculationAction.ProcessBackwards);
                form.AddAttribute(102, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.RecalculationAction.ProcessBackwards = value));
                form.CloseComponent();
                form.CloseElement();

                // Closes the fieldset. The edit form is closed after the ChildContent fragment
                // ends.
                form.CloseElement();
            }));
            builder.CloseComponent();
        }


        #endregion
    }
}
