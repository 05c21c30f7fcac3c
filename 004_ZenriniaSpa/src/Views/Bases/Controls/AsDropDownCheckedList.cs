using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.JsInterop.Events;
using System;
using System.Collections.Generic;

namespace Zenrinia.Spa.Views.Bases.Controls
{
    /// <summary>
    /// Provides a checked list dropdown.
    /// </summary>
    public class AsDropDownCheckedList<TItem, TValue> : ComponentBase, IDisposable
    {
        /// <summary>
        /// True while the pointer is over the control. HandleGlobalClick reads it to tell a click
        /// inside the control from a click elsewhere on the page.
        /// </summary>
        private bool _mouseIsOver;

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
        /// The enumeration of items.
        /// </summary>
        [Parameter]
        public IEnumerable<TItem> Items { get; set; } = Enumerable.Empty<TItem>();

        /// <summary>Same as Items.</summary>
        [Parameter]
        public IEnumerable<TItem> Data { get => Items; set => Items = value; }

        /// <summary>
        /// The default text.
        /// </summary>
        [Parameter]
        public string Placeholder { get; set; } = AppStrings.AsDropDownCheckedList_PlaceholderDefault;

        /// <summary>
        /// The name of the item property that should be used for the text..
        /// </summary>
        [Parameter]
        public string TextField { get; set; } = "Label";

        /// <summary>
        /// The name of the item property that should be used for the value.
        /// </summary>
        [Parameter]
        public string ValueField { get; set; } = "Value";

        /// <summary>
        /// The with of the input.
        /// </summary>
        [Parameter]
        public string Width { get; set; } = "100%";

        /// <summary>
        /// The with of the input dropdown.
        /// </summary>
        [Parameter]
        public string DropDownWidth { get; set; } = string.Empty;

        /// <summary>
        /// The validation expression.
        /// </summary>
        [Parameter]
        public System.Linq.Expressions.Expression<Func<TValue>> Validate { get; set; }

        /// <summary>
        /// The delegate for value changed.
        /// </summary>
        [Parameter]
        public EventCallback<List<TValue>> ValuesChanged { get; set; }

        /// <summary>Same as ValuesChanged.</summary>
        [Parameter]
        public EventCallback<List<TValue>> ValueChanged { get => ValuesChanged; set => ValuesChanged = value; }

        /// <summary>Same as Values.</summary>
        [Parameter]
        public List<TValue> Value { get => Values; set => Values = value; }

        #endregion

        #region Public properties

        private List<TValue> _values = new List<TValue>();

        /// <summary>
        /// The selected value.
        /// </summary>
        [Parameter]
        public List<TValue> Values
        {
            get
            {
                return _values;
            }
            set
            {
                // Lists compare by reference here, so only assigning a different list instance
                // raises ValuesChanged. SetChecked edits the current list in place and raises
                // ValuesChanged itself.
                if (!object.Equals(_values, value))
                {
                    _values = value;
                    // We need to notify the caller of the change so that the state will be
                    // propagated back and forth. This needs to be done after the _value 
                    // has been changed so that the new value in propagated back.
                    ValuesChanged.InvokeAsync(value);
                }
            }
        }

        /// <summary>
        /// Indicates whether the dropdown is open.
        /// </summary>
        public bool IsOpen { get; set; }

        #endregion

        #region Private properties

        /// <summary>
        /// A placeholder String.
        /// Text depends on the number current of checked elements.
        /// </summary>
        private string PlaceholderOrSelection
        {
            get
            {
                // Zero checked shows the placeholder, one shows that item's label, and more show a
                // count. For example, 3 checked fills the count string with 3.
                int chekcedCount = Values.Count;
                if (chekcedCount == 0)
                {
                    return Placeholder;
                }
                if (chekcedCount == 1)
                {
                    var item = FindItemByValue(Values.First());
                    // If no item carries the value, FindItemByValue returns default and GetLabel
                    // turns that into an empty string.
                    return GetLabel(item) ?? Placeholder;
                }
                return string.Format(AppStrings.AsDropDownCheckedList_ItemsCountSelected, chekcedCount);
            }
        }

        #endregion

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Paired with the unsubscribe in Dispose. Without it, the hub would keep calling this
            // component after it leaves the page.
            JsInteropEventsHub.SubscribeOnGlobalClickEvent(HandleGlobalClick); // Subscribes handle global click to event.
        }

        #region Event handling

        /// <summary>
        /// Handles the mouse leave event.
        /// </summary>
        private void HandleMouseLeave()
        {
            _mouseIsOver = false;
        }


        /// <summary>
        /// Handles the mouse over event.
        /// </summary>
        private void HandleMouseOver()
        {
            _mouseIsOver = true;
        }

        /// <summary>
        /// Handles the drop down click event.
        /// </summary>
        private void HandleDropDownClicked()
        {
            ToggleOpen();
        }

        /// <summary>
        /// Changes the is open flag.
        /// </summary>
        private void ToggleOpen()
        {
            IsOpen = !IsOpen;
        }

        /// <summary>
        /// Handles global click.
        /// </summary>
        private void HandleGlobalClick()
        {
            // Clicks inside the control are left to its own handlers, and a closed list needs no
            // work.
            if (_mouseIsOver || !IsOpen)
            {
                return;
            }
            IsOpen = false;
            // This handler is a plain delegate called from the hub, not a Blazor event callback,
            // so no render happens unless it is requested here.
            StateHasChanged();
        }

        /// <summary>
        /// Handles the check all click.
        /// </summary>
        private void HandleCheckAllClicked()
        {
            // Selects all items unless every item is already checked, in which case it clears them
            // all.
            if (IsAllSelected())
            {
                ToggleSelectAll(false);
            }
            else
            {
                ToggleSelectAll(true);
            }
            StateHasChanged();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Gets the label to be displayed from an item.
        /// </summary>
        /// <returns>The label.</returns>
        private string GetLabel(object context)
        {
            if (context == null)
            {
                return string.Empty;
            }
            // A text property that is not a string yields an empty string rather than its ToString
            // form.
            return UtilReflection.GetPublicPropertyValue(context, TextField) as string ?? string.Empty;
        }

        /// <summary>
        /// Gets the value to be stored from an item.
        /// </summary>
        /// <returns>The value.</returns>
        private TValue GetValue(object context)
        {
            if (context == null)
            {
                throw new Exception("A data item can not be null.");
            }
            // The property value is cast straight to TValue, so its runtime type must match TValue
            // or an InvalidCastException is thrown.
            return (TValue)UtilReflection.GetPublicPropertyValue(context, ValueField);
        }

        /// <summary>
        /// Gets the checked value of the input checkbox.
        /// </summary>
        private bool GetChecked(TItem item)
        {
            // Uses the default equality of TValue, so reference-type values need value equality to
            // show as checked.
            return Values.Contains(GetValue(item));
        }

        /// <summary>
        /// Sets the checked value of the input checkbox.
        /// </summary>
        private void SetChecked(TValue item, bool check)
        {
            if (check)
            {
                // Skipping duplicates keeps Values.Count no larger than the number of items, which
                // IsAllSelected compares against.
                if (!Values.Contains(item))
                {
                    Values.Add(item);
                }
            }
            else
            {
                Values.Remove(item);
            }
            ValuesChanged.InvokeAsync(Values);
        }

        /// <summary>
        /// Assuming that current value exist in Items (compared its values), finds the item.
        /// </summary>
        private TItem FindItemByValue(TValue value)
        {
            foreach (var item in Items)
            {
                // The null-conditional call skips items whose value is null instead of throwing.
                if (GetValue(item)?.Equals(value) == true)
                {
                    return item;
                }
            }
            return default;
        }

        /// <summary>
        /// Sets the checked state of all elements.
        /// </summary>
        /// <param name="selectAll">If true, all elements will be set as checked.</param>
        private void ToggleSelectAll(bool selectAll)
        {
            if (selectAll)
            {
                // A new list is built so the reference check in the Values setter raises
                // ValuesChanged. The value property is read by reflection for every item.
                Values = Items.Select(o => (TValue)UtilReflection.GetPublicPropertyValue(o, ValueField)).ToList();
            }
            else
            {
                // A new instance is used rather than Clear, for the same reason.
                Values = new List<TValue>(); // Resets.
            }
            StateHasChanged();
        }

        /// <summary>
        /// Evaluates whether all items are checked. Returns true in such case
        /// or false otherwise.
        /// </summary>
        private bool IsAllSelected()
        {
            // Return true the amount of values is equal to the amount of items.
            // Assuming that Values was built using Items as source.
            return Values.Count == Items.Count();
        }

        #endregion

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<AsLabel>(0);
            __builder.AddAttribute(1, "For", Id);
            __builder.AddAttribute(2, "Label", Label);
            __builder.CloseComponent();
            string cssClass = "as-dropdown-checked-list as-dropdown-checked-list__dropdown";
            // The " on" class is what shows the option list. IsOpen has no other effect on the
            // markup.
            if (IsOpen)
            {
                cssClass += " on";
            }
            string dropDownStyle = "";
            if (!string.IsNullOrWhiteSpace(DropDownWidth))
            {
                dropDownStyle = "width: " + DropDownWidth + ";";
            }
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "id", Id);
            __builder.AddAttribute(5, "class", cssClass);
            __builder.AddAttribute(6, "data-control", "checkbox-dropdown");
            // Both handlers only flip _mouseIsOver, which the markup never shows, so they are
            // wrapped with AsNonRendering rather than re-rendering on every pointer move.
            __builder.AddAttribute<EventArgs>(7, "onmouseleave", EventCallback.Factory.Create<EventArgs>(this, EventHelper.AsNonRendering(HandleMouseLeave)));
            __builder.AddAttribute<MouseEventArgs>(8, "onmouseover", EventCallback.Factory.Create<MouseEventArgs>(this, EventHelper.AsNonRendering(HandleMouseOver)));
            __builder.OpenElement(9, "label");
            __builder.AddAttribute(10, "class", "dropdown-label");
            __builder.AddAttribute<MouseEventArgs>(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleDropDownClicked));
            __builder.AddContent(12, PlaceholderOrSelection);
            __builder.CloseElement();
            __builder.AddMarkupContent(13, "\r\n\r\n    ");
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "dropdown-list");
            __builder.AddAttribute(16, "style", dropDownStyle);
            __builder.OpenElement(17, "a");
            __builder.AddAttribute(18, "href", "#");
            __builder.AddAttribute(19, "data-toggle", "check-all");
            __builder.AddAttribute(20, "class", "dropdown-option dropdown-option-select-all");
            __builder.AddAttribute<MouseEventArgs>(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleCheckAllClicked));
            __builder.AddContent(22, AppStrings.Commons_SelectAll);
            __builder.CloseElement();
            // Checked state is recomputed from Values on every render rather than stored per
            // checkbox.
            foreach (var item in Items)
            {
                __builder.OpenElement(23, "label");
                __builder.AddAttribute(24, "class", "dropdown-option");
                __builder.OpenComponent<AsCheckBox>(25);
                __builder.AddAttribute(26, "Value", GetChecked(item));
                // The foreach variable is fresh on each pass, so every callback keeps its own
                // item.
                __builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<bool>(this, isChecked => SetChecked(GetValue(item), isChecked)));
                __builder.AddAttribute(28, "Label", GetLabel(item));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
            if (Validate != null)
            {
                __builder.OpenComponent<ValidationMessage<TValue>>(29);
                __builder.AddAttribute(30, "For", Validate);
                __builder.CloseComponent();
            }
        }

        #region IDisposable

        /// <summary>
        /// Unsubscribes from the global click event.
        /// </summary>
        public void Dispose()
        {
            // Must remove the same handler that OnInitialized added.
            JsInteropEventsHub.UnsubscribeOnGlobalClickEvent(HandleGlobalClick);
        }

        #endregion

    }
}
