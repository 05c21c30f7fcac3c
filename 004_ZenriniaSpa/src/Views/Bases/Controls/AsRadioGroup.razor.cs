/*
 * Wraps a Telerik radio group under an AsLabel. It passes the items, the names of the text and
 * value properties, the class, the enabled state and a layout derived from Orientation. The
 * selected value is kept in _value. The Telerik control writes into it through the Value setter,
 * which forwards each change to the parent's ValueChanged. A ValidationMessage follows when
 * Validate is given.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Zenrinia.Commons.Util;
using Telerik.Blazor;

namespace Zenrinia.Spa.Views.Bases.Controls {

    public class AsRadioGroup<TItem, TValue> : ComponentBase {
        /// <summary>
        /// Backing field for Value. It starts as default(TValue), e.g. 0 for int or null for a
        /// reference or nullable type.
        /// </summary>
        private TValue _value;

        /// <summary>
        /// Translates AsOrientation into Telerik's RadioGroupLayout. Only Vertical gives a vertical
        /// layout; every other Orientation value yields Horizontal.
        /// </summary>
        private RadioGroupLayout GroupLayout {
            get {
                if (Orientation == AsOrientation.Vertical) return RadioGroupLayout.Vertical;
                return RadioGroupLayout.Horizontal;
            }
        }

        [Parameter]
        public string CssClass { get; set; } = string.Empty;

        [Parameter]
        public string Id { get; set; } = string.Empty;

        [Parameter]
        public string Label { get; set; } = string.Empty;

        [Parameter]
        public bool IsEnabled { get; set; } = true;

        [Parameter]
        public IEnumerable<TItem> Items { get; set; } = Array.Empty<TItem>();

        /// <summary>
        /// Has no initializer, so an unset Orientation holds the enum's default member. GroupLayout
        /// turns that member into Horizontal unless it is Vertical.
        /// </summary>
        [Parameter]
        public AsOrientation Orientation { get; set; }

        [Parameter]
        public string TextField { get; set; } = "Label";

        /// <summary>
        /// Name of the item property that holds each option's value. Like TextField, it is passed
        /// by name and read inside the Telerik control.
        /// </summary>
        [Parameter]
        public string ValueField { get; set; } = "Value";

        [Parameter]
        public string SelectedTextField { get; set; }

        /// <summary>
        /// Espressione che consente di recuperare il valore della property associata.
        /// </summary>
        [Parameter]
        public Expression<Func<TValue>> Validate { get; set; } = default!;
        [Parameter]
        public string Width { get; set; } = "100%";

        [Parameter]
        public TValue Value {
            get => this._value;
            set {
                // object.Equals accepts a null current or new value without throwing, and for
                // value types it compares contents. A parameter set by the parent also runs this
                // setter, so a change made by the parent is echoed through ValueChanged, whose
                // task is not awaited.
                if (!object.Equals(this._value, value)) {
                    this._value = value;
                    ValueChanged.InvokeAsync(value);
                }
            }
        }

        [Parameter]
        public EventCallback<TValue> ValueChanged { get; set; } = default!;

        [Parameter]
        public bool IsHtmlText { get; set; } = default;

        private string GetLabel(object context) {
            if (context is null) return string.Empty;

            var objVal = UtilReflection.GetPublicPropertyValue(context, TextField);
            if (objVal is string) {
                return (string)objVal;
            }

            return string.Empty;
        }

        private string GetSelectedLabel(object context) {
            if (context is null) return string.Empty;

            if (SelectedTextField is null)
                return GetLabel(context);

            var objVal = UtilReflection.GetPublicPropertyValue(context, this.SelectedTextField);
            if (objVal is string) {
                return (string)objVal;
            }

            return string.Empty;
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        {
            __builder.OpenComponent<Zenrinia.Spa.Views.Bases.Controls.AsLabel>(0);
            __builder.AddAttribute(1, "For", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Id));
            __builder.AddAttribute(2, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Label));
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\r\n\r\n");
            // Id is passed both to the label's For and to the radio group, which ties the label to
            // the control.
            __builder.OpenComponent<Telerik.Blazor.Components.TelerikRadioGroup<TItem, TValue>>(4);
            __builder.AddAttribute(5, "Id", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Id));
            __builder.AddAttribute(6, "Class", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(CssClass));
            __builder.AddAttribute(7, "Data", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<TItem>>(Items));
            __builder.AddAttribute(8, "Enabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(IsEnabled));
            __builder.AddAttribute(9, "Layout", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Telerik.Blazor.RadioGroupLayout>(GroupLayout));
            __builder.AddAttribute(10, "ValueField", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(ValueField));
            __builder.AddAttribute(11, "TextField", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(TextField));
            __builder.AddAttribute(12, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TValue>(Value));
            // Changes from the Telerik group go through the inferred callback into the Value
            // setter. ValueExpression refers to this component's own Value, not to the parent's
            // field.
            __builder.AddAttribute(13, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TValue>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TValue>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Value = __value, Value))));
            __builder.AddAttribute(14, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<TValue>>>(() => Value));
            __builder.CloseComponent();

            // Validate defaults to null, so the message is skipped unless it is given. When it is
            // given, ValidationMessage needs a cascading EditContext from an enclosing EditForm.
            if (Validate is not null)
            {
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Forms.ValidationMessage<TValue>>(15);
            __builder.AddAttribute(16, "For", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<TValue>>>(Validate));
            __builder.CloseComponent();
        }
        }
    }
    }
}
