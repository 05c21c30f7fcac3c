/*
 * Checkbox list over ValueLabelItem entries that keeps its selection in each item's Active flag,
 * so the component holds no selection state of its own and reads everything back from DataItems. A
 * single checkbox change is only forwarded through SelectionChanged, while the select-all handler
 * and ToggleSelection rewrite the flags directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Bases.Controls
{
    public partial class AsCheckedList : ComponentBase
    {
        [Parameter] public IEnumerable<ValueLabelItem> DataItems { get; set; } = Enumerable.Empty<ValueLabelItem>();
        [Parameter] public string Id { get; set; } = string.Empty;
        [Parameter] public string Label { get; set; } = string.Empty;
        [Parameter] public Action? SelectionChanged { get; set; }
        [Parameter] public bool ShowSelectAll { get; set; }
        [Parameter] public string? HeaderText { get; set; }

        private string CheckboxPrefix { get; } = $"{Guid.NewGuid().ToString()}_";
        /// <summary>
        /// True for an empty DataItems, since All over no items is true; SelectAllIndeterminate is
        /// then false because Any finds nothing.
        /// </summary>
        private bool AllSelected => DataItems.All(o => o.Active);

        public bool SelectAllIndeterminate { get => (DataItems.Any(item => item.Active) && !AllSelected); }

        private void HandleCheckboxValueChanged(AsCheckBox sender, bool value)
        {
            SelectionChanged?.Invoke();
        }

        private void HandleCheckboxSelectAllValueChanged(bool newValue)
        {
            foreach (var dataItem in DataItems)
            {
                dataItem.Active = newValue;
            }
        }

        public void ToggleSelection()
        {
            var activeCount = DataItems.Count(o => o.Active);
            var itemsCount = DataItems.Count();

            // Any inactive item makes the toggle select everything, e.g. 2 of 3 active becomes 3
            // of 3; only a fully selected list is cleared, and an empty one (0 < 0 is false) runs
            // an empty loop.
            if (activeCount < itemsCount)
            {
                foreach (var dataItem in DataItems)
                {
                    if (!dataItem.Active) dataItem.Active = true;
                }
            }
            else
            {
                foreach (var dataItem in DataItems)
                {
                    dataItem.Active = false;
                }
            }

            // Needed because ToggleSelection is public and can be called from outside this
            // component's own event handling, where no re-render follows on its own.
            StateHasChanged();
        }
    }
}
