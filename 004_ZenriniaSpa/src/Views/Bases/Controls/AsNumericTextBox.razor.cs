/*
 * Wraps a Telerik numeric text box under an AsLabel. Its limits, step, decimal count, format and
 * arrow buttons are exposed as parameters whose defaults depend on TValue. Three static helpers
 * pick the default minimum, maximum and step from TValue each time an instance is constructed. The
 * Telerik control writes back through the Value setter, which forwards changes to the parent's
 * ValueChanged. A ValidationMessage for Validate follows when Validate is set.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Globalization;
using System.Linq.Expressions;

namespace Zenrinia.Spa.Views.Bases.Controls
{
    public class AsNumericTextBox<TValue> : ComponentBase
    {
        #region Fields

        /// <summary>
        /// Starts as default(TValue), e.g. 0 for int or null for double?.
        /// </summary>
        private TValue _value;

        #endregion


        #region Parameters

        [Parameter]
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Espressione che consente di recuperare il valore della property associata
        /// </summary>
        [Parameter]
        public System.Linq.Expressions.Expression<Func<TValue>> Validate { get; set; } = default!;

        [Parameter]
        public string Label { get; set; } = string.Empty;

        [Parameter]
        public TValue Value
        {
            get => this._value;
            set
            {
                // Compares with TValue's own Equals on the current value; for double?, an empty
                // _value equals only another empty value. A parameter set by the parent also runs
                // this setter and raises ValueChanged, whose task is not awaited.
                if (!this._value.Equals(value))
                {
                    this._value = value;
                    this.ValueChanged.InvokeAsync(value);
                }
            }
        }

        [Parameter]
        public EventCallback<TValue> ValueChanged { get; set; } = default!;

        [Parameter]
        public bool IsEnabled { get; set; } = true;

        /// <summary>
        /// Nothing is rendered when false, not even the label.
        /// </summary>
        [Parameter]
        public bool IsVisible { get; set; } = true;

        /// <summary>
        /// Evaluated once per instance at construction. The default is 1 for long and int, and 0.1
        /// for decimal, double and double?.
        /// </summary>
        [Parameter]
        public TValue Step { get; set; } = GetDefaultStepValue();

        /// <summary>
        /// Read from the current culture when the instance is created; a culture with two decimal
        /// digits gives 2.
        /// </summary>
        [Parameter]
        public int Decimals { get; set; } = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalDigits;

        [Parameter]
        public string Format { get; set; } = string.Empty;

        /// <summary>
        /// Defaults to zero for each matched type. Any negative entry is therefore below the
        /// minimum passed to the Telerik control unless the caller sets MinValue or Min.
        /// </summary>
        [Parameter]
        public TValue MinValue { get; set; } = GetMinValue();

        /// <summary>
        /// Defaults to the largest value of TValue's type. double? uses double.MaxValue, and the
        /// fallback uses int.MaxValue.
        /// </summary>
        [Parameter]
        public TValue MaxValue { get; set; } = GetMaxValue();

        /// <summary>Same as MinValue (callers written for the Telerik name).</summary>
        [Parameter]
        public TValue Min { get => MinValue; set => MinValue = value; }

        /// <summary>Same as MaxValue.</summary>
        [Parameter]
        public TValue Max { get => MaxValue; set => MaxValue = value; }

        /// <summary>Same as Validate (the field whose validation messages are shown).</summary>
        [Parameter]
        public System.Linq.Expressions.Expression<Func<TValue>> For { get => Validate; set => Validate = value; }

        /// <summary>
        /// Set by @bind-Value (and by callers that pass the bound field). Only accepted: validation messages follow
        /// Validate, because a ValidationMessage outside an EditForm would throw.
        /// </summary>
        [Parameter]
        public System.Linq.Expressions.Expression<Func<TValue>> ValueExpression { get; set; }

        [Parameter]
        public string Width { get; set; }

        [Parameter]
        public bool ShowButtons { get; set; } = true;

        #endregion

        #region Metodi        

        /// <summary>
        /// Maps TValue to its type's maximum. long, decimal, double and double? are matched
        /// explicitly; every other type gets int.MaxValue. The boxed value is then unboxed to
        /// TValue. This succeeds for the matched types, including double? from a boxed double, and
        /// for int or int? in the fallback. A type such as float makes the cast throw
        /// InvalidCastException while the instance is constructed.
        /// </summary>
        private static TValue GetMaxValue()
        {
            object objVal;
            Type type = typeof(TValue);

            if (type.Equals(typeof(System.Int64)))
                objVal = System.Int64.MaxValue;
            else if (type.Equals(typeof(System.Decimal)))
                objVal = System.Decimal.MaxValue;
            else if (type.Equals(typeof(System.Double)))
                objVal = System.Double.MaxValue;
            else if (type.Equals(typeof(System.Nullable<System.Double>)))
                objVal = System.Double.MaxValue;
            else
                objVal = System.Int32.MaxValue;

            return (TValue)objVal;
        }

        /// <summary>
        /// Uses the same type table as GetMaxValue, with zero of each type. The literals 0L,
        /// decimal.Zero and 0.0 box exactly the target type, because unboxing requires the exact
        /// type: a boxed int 0 could not become a long.
        /// </summary>
        private static TValue GetMinValue()
        {
            object objVal;
            Type type = typeof(TValue);

            if (type.Equals(typeof(System.Int64)))
                objVal = 0L;
            else if (type.Equals(typeof(System.Decimal)))
                objVal = decimal.Zero;
            else if (type.Equals(typeof(System.Double)))
                objVal = 0.0;
            else if (type.Equals(typeof(System.Nullable<System.Double>)))
                objVal = 0.0;
            else
                objVal = 0;

            return (TValue)objVal;
        }

        /// <summary>
        /// Uses the same table again for the step. Whole-number types move by 1 and decimal or
        /// floating types by 0.1, e.g. one step up from 2.5 in a decimal box gives 2.6.
        /// </summary>
        private static TValue GetDefaultStepValue()
        {
            object objVal;
            Type type = typeof(TValue);

            if (type.Equals(typeof(System.Int64)))
                objVal = 1L;
            else if (type.Equals(typeof(System.Decimal)))
                objVal = 0.1m;
            else if (type.Equals(typeof(System.Double)))
                objVal = 0.1;
            else if (type.Equals(typeof(System.Nullable<System.Double>)))
                objVal = 0.1;
            else
                objVal = 1;

            return (TValue)objVal;
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder) {
            if (!IsVisible) return;
            __builder.OpenComponent<Zenrinia.Spa.Views.Bases.Controls.AsLabel>(0);
            __builder.AddAttribute(1, "For", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Id));
            __builder.AddAttribute(2, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Label));
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\r\n\r\n");
            __builder.OpenComponent<Telerik.Blazor.Components.TelerikNumericTextBox<TValue>>(4);
            __builder.AddAttribute(5, "Id", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Id));
            __builder.AddAttribute(6, "Decimals", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(Decimals));
            __builder.AddAttribute(7, "Enabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(IsEnabled));
            __builder.AddAttribute(8, "Format", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Format));
            __builder.AddAttribute(9, "Max", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TValue>(MaxValue));
            __builder.AddAttribute(10, "Min", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TValue>(MinValue));
            // ShowButtons maps to Telerik's Arrows parameter, so false hides the spin buttons.
            __builder.AddAttribute(11, "Arrows", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(ShowButtons));
            __builder.AddAttribute(12, "Step", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TValue>(Step));
            __builder.AddAttribute(13, "Width", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Width));
            __builder.AddAttribute(14, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TValue>(Value));
            // The inferred callback assigns through the Value setter, which forwards to the
            // parent. ValueExpression points at this component's property, not at the caller's
            // ValueExpression, which is only stored.
            __builder.AddAttribute(15, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TValue>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TValue>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Value = __value, Value))));
            __builder.AddAttribute(16, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<TValue>>>(() => Value));
            __builder.CloseComponent();

            // A message appears only when Validate, or its alias For, has been set.
            if (Validate is not null)
            {
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Forms.ValidationMessage<TValue>>(17);
            __builder.AddAttribute(18, "For", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<TValue>>>(Validate));
            __builder.CloseComponent();
        }
        }

        #endregion
    }
}
