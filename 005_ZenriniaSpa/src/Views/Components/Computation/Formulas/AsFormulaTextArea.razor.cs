/*
 * Shows an editable formula as a label row with an edit button, a text area and an optional
 * validation message, followed by a formula edit dialog. Typing in the text area and saving in the
 * dialog both go through the Value setter, which stores the text and reports it to the parent
 * through ValueChanged. The dialog is reached through a reference captured while rendering.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using System.Linq.Expressions;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Computation.Formulas
{
    public class AsFormulaTextArea : ComponentBase
    {
        #region members

        [Parameter] public string Id { get; set; } = string.Empty;

        [Parameter] public string Label { get; set; } = Resources.AppStrings.Commons_Formula;

        /// <summary>
        /// When null, no ValidationMessage is rendered under the text area.
        /// </summary>
        [Parameter] public Expression<Func<string>>? Validate { get; set; }

        [Parameter] public RecalculationFormulaResultType ResultType { get; set; }

        [Parameter] public string PlaceHolder { get; set; } = string.Empty;

        [Parameter] public bool IsEnabled { get; set; } = true;

        private string _value = string.Empty;
        [Parameter]
        public string Value
        {
            get { return _value; }
            set
            {
                // The equality check stops a value that round-trips through the parent's binding
                // from raising ValueChanged again. The callback is started but not awaited.
                if (_value != value)
                {
                    _value = value;
                    ValueChanged.InvokeAsync(value);
                }
            }
        }

        [Parameter] public EventCallback<string> ValueChanged { get; set; }

        [Parameter] public FormulaVariableCategory? LimitToVariableCategories { get; set; }



        /// <summary>
        /// Set by the reference capture in BuildRenderTree, so it stays null until the first render
        /// completes, despite the null! initializer.
        /// </summary>
        private FormulaEditDialog EditDialog { get; set; } = null!;


        #endregion


        #region methods

        /// <summary>
        /// Label text: the expression resource, then the localized name of ResultType in
        /// parentheses.
        /// </summary>
        private string LabelWithResultType => $"{Resources.AppStrings.Commons_Expression} ({Util.UtilAppLocalization.GetEnumLabel(ResultType)})";

        private void HandleEditButtonClicked()
        {
            // Because of the null-conditional call, a click before the dialog reference is
            // captured does nothing.
            EditDialog?.Show(Value, ResultType, LimitToVariableCategories, (dlg, formula) =>
            {
                // Only a Saved close replaces the text, and assigning Value raises ValueChanged.
                // StateHasChanged is needed because this callback does not come from an event
                // handler of this component.
                if(dlg == DialogClosedResult.Saved)
                {
                    Value = formula;
                    StateHasChanged();
                }
            });
        }

        /// <summary>
        /// Sequence numbers are fixed literals, so frames still match across renders when the
        /// optional validation message appears or disappears.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-formula-text-area");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "as-formula-text-area__label");
            builder.OpenComponent<AsLabel>(4);
            builder.AddAttribute(5, "For", Id);
            builder.AddAttribute(6, "Label", LabelWithResultType);
            builder.CloseComponent();
            builder.AddMarkupContent(7, "\r\n        ");
            builder.OpenComponent<AsButton>(8);
            builder.AddAttribute(9, "IconClass", "fas fa-pen");
            builder.AddAttribute(10, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleEditButtonClicked));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(11, "\r\n\r\n    ");

            builder.OpenComponent<TelerikTextArea>(12);
            builder.AddAttribute(13, "Id", Id);
            builder.AddAttribute(14, "Class", "as-formula-text-area__text-area");
            builder.AddAttribute(15, "Enabled", IsEnabled);
            builder.AddAttribute(16, "PlaceHolder", PlaceHolder);
            builder.AddAttribute(17, "AutoSize", false);
            builder.AddAttribute(18, "Value", Value);
            builder.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Value = value));
            // ValueExpression points at this component's Value. The parent's field, used for
            // validation messages, comes only through Validate.
            builder.AddAttribute(20, "ValueExpression", (Expression<Func<string>>)(() => Value));
            builder.CloseComponent();

            if (Validate != null)
            {
                builder.OpenComponent<ValidationMessage<string>>(21);
                builder.AddAttribute(22, "For", Validate);
                builder.CloseComponent();
            }

            builder.CloseElement();
            builder.AddMarkupContent(23, "\r\n\r\n");

            builder.OpenComponent<FormulaEditDialog>(24);
            // Stores the rendered dialog so HandleEditButtonClicked can open it.
            builder.AddComponentReferenceCapture(25, value => EditDialog = (FormulaEditDialog)value);
            builder.CloseComponent();
        }
        #endregion
    }
}
