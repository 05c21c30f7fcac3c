/*
 * Splits a signed total of minutes into a sign, whole hours and minutes shown in separate inputs,
 * and joins them back. The magnitude lives in _valueAsMinutes and the sign in _sign, and the
 * ValueAsMinutes getter recombines them. The hours and minutes properties, bound to two numeric
 * boxes, rebuild the magnitude from the part edited plus the other part kept. The sign dropdown,
 * shown only when AllowNegative is set, goes through Sign, and each of these three paths reports
 * the signed total through ValueAsMinutesChanged.
 */
using Blazored.FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Text.Json;
using System.Collections.Generic;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Services.Application;
using System;
using System.Text.Json;
using System.Collections.Generic;

namespace Zenrinia.Spa.Views.Bases.Controls
{
    /// <summary>
    /// Provides an hour-float input, where hours decimal part is equal to minutes/100.
    /// This component expects a value in minutes and hours related to an integer.
    /// </summary>
    /// <example>
    /// 1.5 => ValueAsMinutes = 150
    /// </example>
    public class AsHoursMinutesInput : ComponentBase
    {
        /// <summary>
        /// These strings are both the stored state in _sign and the values and labels of the items
        /// in Signs.
        /// </summary>
        private const string PositiveSign = "+";
        private const string NegativeSign = "-";

        /// <summary>
        /// Holds only the magnitude: every write passes through Math.Abs or a TimeSpan built from
        /// non-negative parts.
        /// </summary>
        private int _valueAsMinutes = 0;
        /// <summary>
        /// Kept apart from the magnitude, so a user can pick "-" while the magnitude is 0; the
        /// getter then still yields 0.
        /// </summary>
        private string _sign = PositiveSign;

        /// <summary>
        /// Supplies the IDs of the hours and minutes boxes, which do not use Id.
        /// </summary>
        [Inject]
        private IdProviderService IdProvider { get; set; }

        #region Parameters

        /// <summary>
        /// The ID of the input.
        /// </summary>
        [Parameter]
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Indicates the label for the input.
        /// </summary>
        [Parameter]
        public string Label { get; set; } = string.Empty;

        /// <summary>
        /// Indicates whether the text input is enabled by the user.
        /// Default is true.
        /// </summary>
        [Parameter]
        public bool IsEnabled { get; set; } = true;

        /// <summary>
        /// The validation expression.
        /// </summary>
        [Parameter]
        public System.Linq.Expressions.Expression<Func<int>> Validate { get; set; }

        /// <summary>
        /// The value in minutes. The user will provide hour and minutes
        /// and those part will be calculated and returned in this.
        /// </summary>
        /// <remarks>
        /// It can be a negative value.
        /// </remarks>
        [Parameter]
        public int ValueAsMinutes
        {
            get
            {
                return GetCurrentValueWithSign();
            }
            set
            {
                // Math.Abs throws OverflowException for int.MinValue, so that value cannot be set.
                string modelSign = GetSignFromValue(value);
                if (_valueAsMinutes == System.Math.Abs(value) && Sign == modelSign)
                {
                    // Do nothing if nothing has changed.
                    return;
                }
                // The magnitude is stored before Sign is assigned, so a callback raised by the
                // Sign setter already reads the new total.
                _valueAsMinutes = System.Math.Abs(value);
                Sign = modelSign;
                ValueAsMinutesChanged.InvokeAsync(value);
            }
        }

        /// <summary>
        /// The delegate for value as minutes.
        /// </summary>
        [Parameter]
        public EventCallback<int> ValueAsMinutesChanged { get; set; }

        /// <summary>
        /// Whether the input supports negative values.
        /// </summary>
        [Parameter]
        public bool AllowNegative { get; set; } = false;

        /// <summary>
        /// The sign value.
        /// </summary>
        private IEnumerable<StringValueLabel> Signs { get; set; } = new[] {
          new StringValueLabel(PositiveSign, PositiveSign),
          new StringValueLabel(NegativeSign, NegativeSign) };
        #endregion

        private string Sign
        {
            get
            {
                return _sign;
            }
            set
            {
                // Returning here keeps a dropdown that re-sends the same sign from raising the
                // callback.
                if (_sign == value)
                {
                    return;
                }
                _sign = value;
                // A sign change flips the reported total, e.g. magnitude 135 with "-" reports
                // -135.
                RaiseValueAsMinutesChanged();
            }
        }

        /// <summary>
        /// The '1' in "1:00:00"
        /// </summary>
        public int ResultValueHoursPart
        {
            get
            {
                // Trace with 135 minutes: the TimeSpan is 2:15, subtracting its 15 minutes leaves
                // 2:00, and TotalHours gives 2.
                TimeSpan timeSpan = TimeSpan.FromMinutes(_valueAsMinutes);
                // TotalHours is used rather than Hours so days are not lost: 1500 minutes gives
                // 25, not 1.
                timeSpan = timeSpan.Subtract(TimeSpan.FromMinutes(timeSpan.Minutes));
                return (int)timeSpan.TotalHours;
            }
            set
            {
                TimeSpan timeSpan = TimeSpan.FromMinutes(_valueAsMinutes);
                int absoluteValue = System.Math.Abs(value);
                // TotalHours keeps the minutes as a fraction: with 135 minutes it is 2.25.
                // Entering 2 therefore does not return here, rebuilds 2:15 and raises the callback
                // with 135.
                if (absoluteValue == timeSpan.TotalHours)
                {
                    return;
                }
                int minutesValue = timeSpan.Minutes;
                // Hours above 23 are accepted by this constructor, so 25 hours and 0 minutes
                // stores 1500.
                timeSpan = new TimeSpan(absoluteValue, minutesValue, 0);
                _valueAsMinutes = (int)timeSpan.TotalMinutes;
                RaiseValueAsMinutesChanged();
            }
        }

        /// <summary>
        /// The '15' in "1:15:00"
        /// </summary>
        public int ResultValueMinutesPart
        {
            get
            {
                // Minutes is the 0–59 component of the TimeSpan, e.g. 15 for 135.
                TimeSpan timeSpan = TimeSpan.FromMinutes(_valueAsMinutes);
                return timeSpan.Minutes;
            }
            set
            {
                TimeSpan timeSpan = TimeSpan.FromMinutes(_valueAsMinutes);
                int absoluteValue = System.Math.Abs(value);
                if (absoluteValue == timeSpan.Minutes)
                {
                    return;
                }
                // The minutes are removed first so that TotalHours becomes a whole number before
                // the cast. A minutes value above 59 is then carried into the hours by the
                // TimeSpan: 2 hours with 75 stores 195.
                timeSpan = timeSpan.Subtract(TimeSpan.FromMinutes(timeSpan.Minutes));
                timeSpan = new TimeSpan((int)timeSpan.TotalHours, absoluteValue, 0);
                _valueAsMinutes = (int)timeSpan.TotalMinutes;
                RaiseValueAsMinutesChanged();
            }
        }

        private void RaiseValueAsMinutesChanged()
        {
            // Reading through the getter sends the signed total, not the raw magnitude.
            int value = ValueAsMinutes;
            ValueAsMinutesChanged.InvokeAsync(value);
        }

        /// <summary>
        /// Gets the minutes value with the current sign applied.
        /// </summary>
        private int GetCurrentValueWithSign()
        {
            int value = _valueAsMinutes;
            // With _valueAsMinutes 90 and Sign "-", the result is -90.
            if (Sign == NegativeSign)
            {
                value *= -1;
            }
            return value;
        }

        /// <summary>
        /// Gets the sign of a value; zero is positive.
        /// </summary>
        private static string GetSignFromValue(int value)
        {
            // Zero counts as positive, so a parent value of 0 turns a "-" chosen at magnitude 0
            // back to "+".
            if (value >= 0)
            {
                return PositiveSign;
            }
            return NegativeSign;
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<AsLabel>(0);
            __builder.AddAttribute(1, "For", Id);
            __builder.AddAttribute(2, "Label", Label);
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\r\n\r\n");
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "as-hours-minutes-input");
            // The sign dropdown is rendered only when negatives are allowed; otherwise the sign is
            // changed only through ValueAsMinutes.
            if (AllowNegative)
            {
                __builder.OpenElement(6, "div");
                __builder.AddAttribute(7, "class", "as-hours-minutes-input__sign");
                __builder.OpenComponent<AsDropDownList<StringValueLabel, string>>(8);
                __builder.AddAttribute(9, "Items", Signs);
                __builder.AddAttribute(10, "Value", Sign);
                // The new sign goes through the Sign setter, which reports the flipped total.
                __builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<string>(this, newSign => Sign = newSign));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            __builder.OpenElement(12, "div");
            __builder.AddAttribute(13, "class", "as-hours-minutes-input__hours");
            __builder.OpenComponent<TelerikNumericTextBox<int>>(14);
            __builder.AddAttribute(15, "Id", IdProvider.GetId("value-hours"));
            __builder.AddAttribute(16, "Class", "as-hours-minutes-input__hours-input");
            __builder.AddAttribute(17, "Enabled", IsEnabled);
            // Min is 0 because the sign is held apart from the hours and minutes.
            __builder.AddAttribute(18, "Min", 0);
            __builder.AddAttribute(19, "Arrows", false);
            __builder.AddAttribute(20, "Width", "50px");
            __builder.AddAttribute(21, "Value", ResultValueHoursPart);
            // Each edit goes through the hours setter, which keeps the current minutes and raises
            // the callback.
            __builder.AddAttribute(22, "ValueChanged", EventCallback.Factory.Create<int>(this, hours => ResultValueHoursPart = hours));
            __builder.AddAttribute(23, "ValueExpression", (System.Linq.Expressions.Expression<Func<int>>)(() => ResultValueHoursPart));
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(24, "\r\n    ");
            __builder.AddMarkupContent(25, "<label>:</label>\r\n    ");
            __builder.OpenElement(26, "div");
            __builder.AddAttribute(27, "class", "as-hours-minutes-input__minutes");
            __builder.OpenComponent<TelerikNumericTextBox<int>>(28);
            __builder.AddAttribute(29, "Id", IdProvider.GetId("value-minutes"));
            __builder.AddAttribute(30, "Class", "as-hours-minutes-input__minutes-input");
            __builder.AddAttribute(31, "Enabled", IsEnabled);
            __builder.AddAttribute(32, "Min", 0);
            // Hours have no upper bound, while minutes are limited here to 0–59.
            __builder.AddAttribute(33, "Max", 59);
            __builder.AddAttribute(34, "Arrows", false);
            __builder.AddAttribute(35, "Width", "40px");
            __builder.AddAttribute(36, "Value", ResultValueMinutesPart);
            __builder.AddAttribute(37, "ValueChanged", EventCallback.Factory.Create<int>(this, minutes => ResultValueMinutesPart = minutes));
            __builder.AddAttribute(38, "ValueExpression", (System.Linq.Expressions.Expression<Func<int>>)(() => ResultValueMinutesPart));
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            // The message is rendered only when Validate is given. It follows the parent's int
            // expression, not the two boxes.
            if (Validate != null)
            {
                __builder.OpenComponent<ValidationMessage<int>>(39);
                __builder.AddAttribute(40, "For", Validate);
                __builder.CloseComponent();
            }
        }

    }
}
