using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Bases.Controls
{
    /// <summary>
    /// Provides a simple or templated telerik dropdown.
    /// </summary>
    public class AsDropDownList<TItem, TValue> : ComponentBase
    {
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
        /// The enumeration of items.
        /// </summary>
        [Parameter]
        public IEnumerable<TItem> Items { get; set; } = Array.Empty<TItem>();

        /// <summary>
        /// The same enumeration of items, under the name most callers give it.
        /// </summary>
        [Parameter]
        public IEnumerable<TItem> Data { get => Items; set => Items = value; }

        /// <summary>
        /// Indicates whether the dropdown has a default item "All".
        /// If true, the default item will be in first position as empty
        /// or with a Placeholder label.
        /// </summary>
        [Parameter]
        public bool ShowDefaultItem { get; set; }

        /// <summary>Same as ShowDefaultItem (an empty entry can be chosen).</summary>
        [Parameter]
        public bool AllowEmpty { get => ShowDefaultItem; set => ShowDefaultItem = value; }

        /// <summary>Same as ShowDefaultItem.</summary>
        [Parameter]
        public bool AllowNull { get => ShowDefaultItem; set => ShowDefaultItem = value; }

        /// <summary>Same as ShowDefaultItem.</summary>
        [Parameter]
        public bool AddEmptyItem { get => ShowDefaultItem; set => ShowDefaultItem = value; }

        /// <summary>Same as ShowDefaultItem.</summary>
        [Parameter]
        public bool ShowEmptyItem { get => ShowDefaultItem; set => ShowDefaultItem = value; }

        /// <summary>Accepted for callers written for the Telerik list; the list does not filter.</summary>
        [Parameter]
        public bool Filterable { get; set; }

        /// <summary>Accepted for callers written for the Telerik list; there is no clear button (ShowDefaultItem offers the empty entry).</summary>
        [Parameter]
        public bool ShowClearButton { get; set; }

        /// <summary>Same as TextField (the item property shown in the list).</summary>
        [Parameter]
        public string ItemTextField { get => TextField; set => TextField = value; }

        /// <summary>Same as IsEnabled.</summary>
        [Parameter]
        public bool Enabled { get => IsEnabled; set => IsEnabled = value; }

        /// <summary>Same as Label.</summary>
        [Parameter]
        public string LabelText { get => Label; set => Label = value; }

        /// <summary>Same as Label.</summary>
        [Parameter]
        public string Title { get => Label; set => Label = value; }

        /// <summary>
        /// The default text.
        /// </summary>
        private string DefaultText
        {
            get
            {
                // Null when ShowDefaultItem is false, so no default entry is shown. An empty
                // Placeholder is kept as is; only null falls back to the shared empty-item text.
                return !ShowDefaultItem ? null : (Placeholder ?? AppStrings.Commons_EmptyListItem);
            }
        }

        /// <summary>
        /// The default text.
        /// </summary>
        [Parameter]
        public string Placeholder { get; set; }

        /// <summary>
        /// The name of the item property that should be used for the text..
        /// </summary>
        [Parameter]
        public string TextField { get; set; } = "Label";

        /// <summary>
        /// The name of the item property that should be used for the selected text.
        /// <br/><br/>
        /// property is used for the selected text which is displayed
        /// inside the default widget input.
        /// If not set, the <see cref="TextField"/> property will be used.
        /// </summary>
        [Parameter]
        public string SelectedTextField { get; set; }

        /// <summary>
        /// The name of the item property that should be used for the value.
        /// </summary>
        [Parameter]
        public string ValueField { get; set; } = "Value";

        /// <summary>
        /// The CSS class added to the combo container.
        /// </summary>
        [Parameter]
        public string CssClass { get; set; } = string.Empty;

        /// <summary>
        /// The with of the input.
        /// </summary>
        [Parameter]
        public string Width { get; set; } = "100%";

        /// <summary>
        /// The validation expression.
        /// </summary>
        [Parameter]
        public System.Linq.Expressions.Expression<Func<TValue>> Validate { get; set; }

        /// <summary>Same as Validate.</summary>
        [Parameter]
        public System.Linq.Expressions.Expression<Func<TValue>> For { get => Validate; set => Validate = value; }

        /// <summary>Same as Validate.</summary>
        [Parameter]
        public System.Linq.Expressions.Expression<Func<TValue>> ValidationFor { get => Validate; set => Validate = value; }

        /// <summary>
        /// Set by @bind-Value (and by callers that pass the bound field). Only accepted: validation messages follow
        /// Validate, because a ValidationMessage outside an EditForm would throw.
        /// </summary>
        [Parameter]
        public System.Linq.Expressions.Expression<Func<TValue>>? ValueExpression { get; set; }

        /// <summary>
        /// Assosciated value for the combo.
        /// </summary>
        private TValue _value;

        /// <summary>
        /// The selected value.
        /// </summary>
        [Parameter]
        public TValue Value
        {
            get
            {
                return _value;
            }
            set
            {
                // object.Equals handles null on either side and boxed value types, so a null
                // TValue is compared without throwing.
                if (!object.Equals(_value, value))
                {
                    _value = value;
                    // We need to notify the caller of the change so that the state will be
                    // propagated back and forth. This needs to be done after the _value 
                    // has been changed so that the new value in propagated back.
                    ValueChanged.InvokeAsync(value);
                }
            }
        }

        /// <summary>
        /// The delegate for value change event.
        /// </summary>
        [Parameter]
        public EventCallback<TValue> ValueChanged { get; set; }

        /// <summary>
        /// Gets or sets whether the text should be rendered as HTML.
        /// </summary>
        [Parameter]
        public bool IsHtmlText { get; set; }

        #region Methods


        /// <summary>
        /// Gets the display label from an item.
        /// </summary>
        /// <returns>The display label.</returns>
        private string GetLabel(object context)
        {
            if (context == null)
            {
                return string.Empty;
            }
            return UtilReflection.GetPublicPropertyValue(context, TextField) as string ?? string.Empty;
        }


        /// <summary>
        /// Gets the selected display label from an item.
        /// </summary>
        /// <returns>The selected display label.</returns>
        private string GetSelectedLabel(object context)
        {
            if (context == null)
            {
                return string.Empty;
            }
            // Only null falls back to TextField; any other name is looked up as given.
            if (SelectedTextField == null)
            {
                // Assing the same as the GetLabel(TItem context) method.
                return GetLabel(context);
            }
            // Non-string properties yield an empty string.
            return UtilReflection.GetPublicPropertyValue(context, SelectedTextField) as string ?? string.Empty;
        }

        #endregion

        /// <summary>
        /// Sequence numbers are fixed per source position so the renderer can match frames between
        /// renders. Keep them unique and in order when inserting attributes.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<AsLabel>(0);
            __builder.AddAttribute(1, "For", Id);
            __builder.AddAttribute(2, "Label", Label);
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\r\n\r\n");
            __builder.OpenComponent<TelerikDropDownList<TItem, TValue>>(4);
            __builder.AddAttribute(5, "Id", Id);
            __builder.AddAttribute(6, "Class", CssClass);
            __builder.AddAttribute(7, "Data", Items);
            __builder.AddAttribute(8, "DefaultText", DefaultText);
            __builder.AddAttribute(9, "Enabled", IsEnabled);
            __builder.AddAttribute(10, "ValueField", ValueField);
            __builder.AddAttribute(11, "TextField", TextField);
            __builder.AddAttribute(12, "Width", Width);
            __builder.AddAttribute(13, "Value", Value);
            // Edits in the Telerik list come back through the Value setter, which raises
            // ValueChanged only on a real change.
            __builder.AddAttribute(14, "ValueChanged", EventCallback.Factory.Create<TValue>(this, newValue => Value = newValue));
            __builder.AddAttribute(15, "ValueExpression", (System.Linq.Expressions.Expression<Func<TValue>>)(() => Value));
            // With IsHtmlText the option label is inserted as raw markup; otherwise Blazor encodes
            // it as text.
            __builder.AddAttribute(16, "ItemTemplate", (RenderFragment<TItem>)(context => itemBuilder =>
            {
                if (IsHtmlText)
                {
                    itemBuilder.AddContent(17, new MarkupString(GetLabel(context)));
                }
                else
                {
                    itemBuilder.AddContent(18, GetLabel(context));
                }
            }));
            // The closed list shows SelectedTextField when it is set, so the shown selection can
            // differ from the option text. A null context gives an empty string.
            __builder.AddAttribute(19, "ValueTemplate", (RenderFragment<TItem>)(context => valueBuilder =>
            {
                if (IsHtmlText)
                {
                    valueBuilder.AddContent(20, new MarkupString(GetSelectedLabel(context)));
                }
                else
                {
                    valueBuilder.AddContent(21, GetSelectedLabel(context));
                }
            }));
            __builder.CloseComponent();
            if (Validate != null)
            {
                __builder.OpenComponent<ValidationMessage<TValue>>(22);
                __builder.AddAttribute(23, "For", Validate);
                __builder.CloseComponent();
            }
        }
    }
}
