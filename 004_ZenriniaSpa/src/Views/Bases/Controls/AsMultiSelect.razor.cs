/*
 * Wraps a Telerik multi-select under an AsLabel and relays the selected values both ways. It
 * passes through the item source, the names of the text and value properties, the placeholder and
 * the width. The selection lives in _value. The Telerik control writes into it through the Value
 * setter, which forwards each change to the parent's ValueChanged. A ValidationMessage for the
 * caller's Validate expression follows only when one is given.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;
using Zenrinia.Commons.Util;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Bases.Controls
{
    public class AsMultiSelect<TItem, TValue> : ComponentBase
    {
        #region Fields

        /// <summary>
        /// Backing list for Value. It starts as an empty list, so the first render has a list even
        /// when the parent binds nothing.
        /// </summary>
        private List<TValue> _value = new List<TValue>();

        #endregion

        #region Parameters

        [Parameter]
        public string Id { get; set; } = string.Empty;

        [Parameter]
        public string Label { get; set; } = string.Empty;

        [Parameter]
        public IEnumerable<TItem> Items { get; set; } = Array.Empty<TItem>();

        /// <summary>
        /// The same items, under the name its callers give them.
        /// </summary>
        [Parameter]
        public IEnumerable<TItem> Data { get => Items; set => Items = value; }

        [Parameter]
        public string TextField { get; set; } = "Label";

        /// <summary>
        /// Name of the item property that supplies each selected value. Like TextField, it is
        /// passed to the Telerik control by name and is not read here.
        /// </summary>
        [Parameter]
        public string ValueField { get; set; } = "Value";

        [Parameter]
        public string Placeholder { get; set; } = AppStrings.AsMultiSelect_PlaceholderDefault;

        [Parameter]
        public string Width { get; set; } = "100%";

        /// <summary>
        /// Espressione che consente di recuperare il valore della property associata
        /// </summary>
        [Parameter]
        public Expression<Func<List<TValue>>> Validate { get; set; } = default!;

        [Parameter]
        public List<TValue> Value
        {
            get => _value;
            set
            {
                // Object.Equals on two lists compares references, not contents. Assigning a
                // different list instance with the same items still counts as a change and raises
                // ValueChanged, while adding to or removing from the current list in place raises
                // nothing.
                if (!Object.Equals(_value, value)) 
                {
                    _value = value;
                    // The setter also runs when the parent supplies Value as a parameter, so a
                    // change made by the parent is echoed back through ValueChanged. The returned
                    // task is not awaited, so the setter returns before the parent's handler
                    // finishes.
                    this.ValueChanged.InvokeAsync(value);
                }
            }
        }

        [Parameter]
        public EventCallback<List<TValue>> ValueChanged { get; set; } = default!;

        #endregion


        protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        {
            __builder.OpenComponent<Zenrinia.Spa.Views.Bases.Controls.AsLabel>(0);
            __builder.AddAttribute(1, "For", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Id));
            __builder.AddAttribute(2, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Label));
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\r\n\r\n");
            // The Telerik Value is bound to this component's Value. The inferred callback assigns
            // each new selection through the setter above. ValueExpression points at this
            // component's own property, not at the parent's field.
            __builder.OpenComponent<Telerik.Blazor.Components.TelerikMultiSelect<TItem, TValue>>(4);
            __builder.AddAttribute(5, "Id", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Id));
            __builder.AddAttribute(6, "Data", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<TItem>>(Items));
            __builder.AddAttribute(7, "ValueField", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(ValueField));
            __builder.AddAttribute(8, "TextField", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(TextField));
            __builder.AddAttribute(9, "Placeholder", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Placeholder));
            __builder.AddAttribute(10, "Width", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Width));
            __builder.AddAttribute(11, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<TValue>>(Value));
            __builder.AddAttribute(12, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Collections.Generic.List<TValue>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.List<TValue>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Value = __value, Value))));
            __builder.AddAttribute(13, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.Collections.Generic.List<TValue>>>>(() => Value));
            __builder.CloseComponent();

            // Validate defaults to null, so the message is omitted unless the caller sets it. When
            // it is set, ValidationMessage needs a cascading EditContext from an enclosing
            // EditForm.
            if (Validate is not null)
            {
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Forms.ValidationMessage<System.Collections.Generic.List<TValue>>>(14);
            __builder.AddAttribute(15, "For", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.Collections.Generic.List<TValue>>>>(Validate));
            __builder.CloseComponent();
        }
        }
    }
    }
}
