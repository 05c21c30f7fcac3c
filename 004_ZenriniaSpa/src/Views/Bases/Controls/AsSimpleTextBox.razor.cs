/*
 * Renders a labeled native text or password input styled with Telerik's input classes, with no
 * Telerik component behind it. The input's value is bound two-way to Value, which forwards changes
 * to the parent's ValueChanged. A ValidationMessage follows when Validate is set.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Linq.Expressions;

namespace Zenrinia.Spa.Views.Bases.Controls {
    public class AsSimpleTextBox : ComponentBase {
        #region Fields

        private string _value = string.Empty;

        #endregion

        #region Parameters

        [Parameter]
        public string Id { get; set; } = string.Empty;

        [Parameter]
        public string CssClass { get; set; } = string.Empty;

        [Parameter]
        public string Label { get; set; } = string.Empty;

        [Parameter]
        public string PlaceHolder { get; set; } = string.Empty;

        [Parameter]
        public bool IsEnabled { get; set; } = true;

        [Parameter]
        public int? MaxLength { get; set; }

        [Parameter]
        public bool IsReadOnly { get; set; }

        [Parameter]
        public bool IsPassword { get; set; }

        /// <summary>
        /// Espressione che consente di recuperare il valore della property associata
        /// </summary>
        [Parameter]
        public Expression<Func<string>> Validate { get; set; } = default!;

        [Parameter]
        public string Value {
            get => _value;
            set {
                // Strings are compared by value, and null and an empty string count as different,
                // so swapping one for the other raises ValueChanged. A parameter set by the parent
                // also runs this setter.
                if (_value != value) {
                    _value = value;
                    ValueChanged.InvokeAsync(value);
                }
            }
        }

        [Parameter]
        public EventCallback<string> ValueChanged { get; set; } = default!;

        [Parameter]
        public string Width { get; set; }
        #endregion

        protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        {
            __builder.OpenComponent<Zenrinia.Spa.Views.Bases.Controls.AsLabel>(0);
            __builder.AddAttribute(1, "For", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Id));
            __builder.AddAttribute(2, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Label));
            __builder.CloseComponent();

            // The inner class is always k-input-inner. A non-blank CssClass is appended, e.g.
            // "upper" gives "k-input-inner upper".
            string cssClass = "k-input-inner";

            if (!string.IsNullOrWhiteSpace(CssClass))
                cssClass = string.Concat(cssClass, $" {CssClass}");

            __builder.OpenElement(3, "span");
            // The wrapper's classes are fixed and do not change with CssClass.
            __builder.AddAttribute(4, "class", "k-textbox k-input as-calculator-dialog__display telerik-blazor k-input-solid k-rounded-md k-input-md");
            __builder.OpenElement(5, "input");
            __builder.AddAttribute(6, "type", IsPassword ? "password" : "text");
            __builder.AddAttribute(7, "id", Id);
            __builder.AddAttribute(8, "class", cssClass);
            // Blazor omits a boolean attribute whose value is false, and any attribute whose value
            // is null. So disabled and readonly appear only when true, and maxlength appears only
            // when MaxLength has a value.
            __builder.AddAttribute(9, "disabled", !IsEnabled);
            __builder.AddAttribute(10, "readonly", IsReadOnly);
            __builder.AddAttribute(11, "maxlength", MaxLength);
            __builder.AddAttribute(12, "placeholder", PlaceHolder);
            // Width is written as the input's HTML width attribute, not as a CSS style.
            __builder.AddAttribute(13, "width", Width);
            __builder.AddAttribute(14, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(Value));
            // Binding uses onchange, so Value updates when the browser fires change, not on every
            // keystroke. SetUpdatesAttributeName tells the renderer that this event updates the
            // value attribute.
            __builder.AddAttribute(15, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => Value = __value, Value));
            __builder.SetUpdatesAttributeName("value");
            __builder.CloseElement();
            __builder.CloseElement();

            if (Validate is not null)
            {
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Forms.ValidationMessage<string>>(16);
            __builder.AddAttribute(17, "For", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<string>>>(Validate));
            __builder.CloseComponent();
        }
        }
    }
}
}
