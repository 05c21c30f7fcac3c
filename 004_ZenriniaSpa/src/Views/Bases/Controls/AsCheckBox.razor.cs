/*
 * Checkbox component whose Value setter pushes a new state out through both the bound ValueChanged
 * callback and the plain ValueChangedCallback action, which also receives the component itself;
 * both fire only when the stored value actually flips.
 */
using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Bases.Controls
{
    public partial class AsCheckBox : ComponentBase
    {
        private bool _value = false;

        [Parameter] public bool Value 
        { 
            get => _value;
            set
            {
                // Equal values are skipped, so a parent that re-sends the same value through
                // binding does not start another round of notifications.
                if (_value != value)
                {
                    _value = value;
                    ValueChanged.InvokeAsync(value);
                    ValueChangedCallback?.Invoke(this, value);
                }
            }
        }
        [Parameter] public EventCallback<bool> ValueChanged { get; set; }
        [Parameter] public Action<AsCheckBox, bool>? ValueChangedCallback { get; set; }
        [Parameter] public Expression<Func<bool>>? Validate { get; set; }

        [Parameter] public string Id { get; set; } = Guid.NewGuid().ToString();
        [Parameter] public string Label { get; set; } = string.Empty;
        [Parameter] public bool Enabled { get; set; } = true;
    }
}
