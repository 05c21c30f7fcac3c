/*
 * Multi-select with checkboxes whose selection is a List of values read from each item's
 * ValueField property by reflection. Setting Values, directly or through the alias Value, raises
 * ValuesChanged only when a different list object is assigned, so the select-all toggle always
 * builds a new list. Data, Enabled, Value and ValueChanged forward to one backing member each,
 * letting callers use either name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Telerik.Blazor;

namespace Zenrinia.Spa.Views.Bases.Controls
{
    public partial class AsCheckedMultiSelect<TItem, TValue>
    {
        private List<TValue> _value = new();
        [Parameter] public Expression<Func<List<TValue>>>? Validate { get; set; }
        [Parameter] public EventCallback<List<TValue>> ValuesChanged { get; set; }
        [Parameter]
        public List<TValue> Values
        {
            get => _value;
            set
            {
                // Object.Equals on two lists compares references: assigning a new list with the
                // same contents still fires, while changing the current list in place raises
                // nothing.
                bool changed = !Object.Equals(_value, value);
                if (changed)
                {
                    _value = value;
                    ValuesChanged.InvokeAsync(value);
                }
            }
        }

        #region Members
        [Parameter] public string Id { get; set; } = string.Empty;
        [Parameter] public string Label { get; set; } = string.Empty;
        [Parameter] public IEnumerable<TItem> Items { get; set; } = Array.Empty<TItem>();
        [Parameter] public string TextField { get; set; } = "Label";
        [Parameter] public string ValueField { get; set; } = "Value";
        [Parameter] public string Placeholder { get; set; } = AppStrings.AsMultiSelect_PlaceholderDefault;
        [Parameter] public bool IsEnabled { get; set; } = true;
        [Parameter] public string Width { get; set; } = "100%";
        [Parameter] public bool ShowSelectAll { get; set; } = true;

        /// <summary>Same as Items.</summary>
        [Parameter] public IEnumerable<TItem> Data { get => Items; set => Items = value; }
        /// <summary>Same as IsEnabled.</summary>
        [Parameter] public bool Enabled { get => IsEnabled; set => IsEnabled = value; }
        /// <summary>False hides the label even when Label is set.</summary>
        [Parameter] public bool ShowLabel { get; set; } = true;
        /// <summary>Same as Values.</summary>
        [Parameter] public List<TValue> Value { get => Values; set => Values = value; }
        /// <summary>Same as ValuesChanged.</summary>
        [Parameter] public EventCallback<List<TValue>> ValueChanged { get => ValuesChanged; set => ValuesChanged = value; }

        private bool GetChecked(TValue value)
        {
            return Values.Contains(value);
        }

        private void ToggleSelectAll(bool selectAll)
        {
            if(selectAll)
                Values = Items.Select(o => (TValue)UtilReflection.GetPublicPropertyValue(o!, ValueField))!.ToList();
            else
                Values = new List<TValue>();
        }

        private bool IsAllSelected()
        {
            // Only counts are compared: with 3 items, any 3 values held in Values count as all
            // selected.
            return Values.Count == Items.Count();
        }
        #endregion
    }
}
