/*
 * Date picker wrapper generic over the bound type; the Value setter handles null, so TValue may be
 * a nullable type. Value and ActiveDate share one backing field, and ValueChanged and
 * ActiveDateChanged share one callback, so binding through either name drives the same state, and
 * the setter raises the callback only on a real change. Enabled/IsEnabled, Validate/For and
 * Label/LabelText are likewise paired aliases, and the input placeholders are built from localized
 * resource strings.
 */
using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Bases.Controls
{
    public partial class AsDatePicker<TValue>
    {
        private TValue _value = default!;

        #region Members

        /// <summary>
        /// Идентификатор
        /// </summary>
        [Parameter] public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Текст заголовка
        /// </summary>
        [Parameter]
        public string Label { get; set; } = string.Empty;

        /// <summary>
        /// Выбранное значение
        /// </summary>
        [Parameter]
        public TValue Value
        {
            get => _value;
            set
            {
                bool changed = false;
                // XOR flags a switch between null and a value in either direction, e.g. null to a
                // date or a date to null; both null means no change.
                if ((_value is null ^ value is null))
                {
                    changed = true;
                }
                else if (value is not null && !value.Equals(_value))
                {
                    // Reached only when both sides hold a value and Equals finds them different;
                    // the same date sent again leaves changed false and notifies nothing.
                    changed = true;
                }
                if (changed)
                {
                    _value = value!;
                    ValueChanged.InvokeAsync(value);
                }
            }
        }

        [Parameter]
        public EventCallback<TValue> ValueChanged { get; set; }

        /// <summary>Same as Value (callers bind the date as ActiveDate).</summary>
        [Parameter]
        public TValue ActiveDate { get => Value; set => Value = value; }

        /// <summary>Same as ValueChanged.</summary>
        [Parameter]
        public EventCallback<TValue> ActiveDateChanged { get => ValueChanged; set => ValueChanged = value; }

        [Parameter] public bool Enabled { get; set; } = true;
        /// <summary>
        /// The same switch, under the name most callers give it.
        /// </summary>
        [Parameter] public bool IsEnabled { get => Enabled; set => Enabled = value; }
        [Parameter] public Expression<Func<TValue>>? Validate { get; set; }

        /// <summary>Same as Validate.</summary>
        [Parameter] public Expression<Func<TValue>>? For { get => Validate; set => Validate = value; }
        /// <summary>
        /// Set by @bind-Value (and by callers that pass the bound field). Only accepted: validation messages follow
        /// Validate, because a ValidationMessage outside an EditForm would throw.
        /// </summary>
        [Parameter] public Expression<Func<TValue>>? ValueExpression { get; set; }
        /// <summary>Same as Label.</summary>
        [Parameter] public string LabelText { get => Label; set => Label = value; }

        /// <summary>
        /// Минимально допустимая дата
        /// </summary>
        [Parameter] public DateTime MinValue { get; set; } = UtilDateTime.ZeroDateTime;

        /// <summary>
        /// Максимально допустимая дата
        /// </summary>
        [Parameter] public DateTime MaxValue { get; set; } = new DateTime(2099, 12, 31);
        #endregion
        
        /// <summary>
        /// Each placeholder repeats the first character of the localized word and lower-cases it,
        /// four times for the year and twice for month and day, so a word beginning with 'Y' gives
        /// 'yyyy'.
        /// </summary>
        private static string YearPlaceholder => new string(AppStrings.Commons_Year[0], 4).ToLower();  
        private static string MonthPlaceholder => new string( AppStrings.Commons_Month[0],2).ToLower();  
        private static string DayPlaceholder => new string(AppStrings.Commons_Day[0], 2).ToLower();
    }
}
