using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Bases.Controls
{
    /// <summary>
    /// Provides a simple or templated telerik datetime input, with a day time mask.
    /// <para>
    /// Models:<br/>
    /// - int as total Minutes.
    ///
    /// </para>
    /// </summary>
    public class AsDayTimeInput : ComponentBase
    {
        /// <summary>
        /// Fixed anchor date that turns a minute count into a DateTime for the date input. Only the
        /// time of day is ever read back from it.
        /// </summary>
        private static readonly DateTime _baseDate = new DateTime(1900, 01, 01);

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

        #endregion

        private int _minutes;

        /// <summary>
        /// The total minutes value time.
        /// </summary>
        [Parameter]
        public int Minutes
        {
            get
            {
                return _minutes;
            }
            set
            {
                // Only a real change notifies the parent. When the parent passes the same value
                // back on re-render, this does not start another round.
                if (_minutes != value)
                {
                    _minutes = value;
                    // We need to notify the caller of the change so that the state will be
                    // propagated back and forth. This needs to be done after the _value 
                    // has been changed so that the new value in propagated back.
                    MinutesChanged.InvokeAsync(_minutes);
                }
            }
        }

        /// <summary>
        /// The callback for the total minutes change.
        /// </summary>
        [Parameter]
        public EventCallback<int> MinutesChanged { get; set; }

        /// <summary>
        /// The expression for validation.
        /// </summary>
        [Parameter]
        public System.Linq.Expressions.Expression<Func<int>> Validate { get; set; }

        /// <summary>
        /// The date representing the value.
        /// </summary>
        private DateTime Value
        {
            get
            {
                // Minutes of 1440 or more roll into a later day, and negative minutes roll into
                // the day before. With the HH:mm format, 1500 shows as 01:00 and -30 shows as
                // 23:30.
                return _baseDate.AddMinutes(_minutes);
            }
            set
            {
                // Only the time of day is kept, so after an edit the stored value is always 0 to
                // 1439. The int cast drops seconds and fractions.
                Minutes = (int)value.TimeOfDay.TotalMinutes;
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<AsLabel>(0);
            __builder.AddAttribute(1, "For", Id);
            __builder.AddAttribute(2, "Label", Label);
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\r\n\r\n");
            __builder.OpenComponent<TelerikDateInput<DateTime>>(4);
            __builder.AddAttribute(5, "Id", Id);
            __builder.AddAttribute(6, "Enabled", IsEnabled);
            __builder.AddAttribute(7, "Format", "HH:mm");
            __builder.AddAttribute(8, "Width", "60px");
            __builder.AddAttribute(9, "Value", Value);
            __builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, newValue => Value = newValue));
            // Bound inputs need this expression to find their field for edit-context validation.
            // It points at the private DateTime, so messages for the int model come from Validate
            // below.
            __builder.AddAttribute(11, "ValueExpression", (System.Linq.Expressions.Expression<Func<DateTime>>)(() => Value));
            __builder.CloseComponent();
            if (Validate != null)
            {
                __builder.OpenComponent<ValidationMessage<int>>(12);
                __builder.AddAttribute(13, "For", Validate);
                __builder.CloseComponent();
            }
        }
    }
}
