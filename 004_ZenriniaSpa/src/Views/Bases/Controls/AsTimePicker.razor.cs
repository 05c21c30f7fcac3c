using Microsoft.AspNetCore.Components;
using System;
using System.Linq.Expressions;
using Telerik.Blazor.Components;

#nullable enable
namespace Zenrinia.Spa.Views.Bases.Controls;

public partial class AsTimePicker<TValue> : ComponentBase
{
    private TValue? _value;

    [Parameter] public string Id { get; set; } = string.Empty;
    [Parameter] public string Label { get; set; } = string.Empty;
    [Parameter] public bool Enabled { get; set; } = true;
    /// <summary>
    /// The same switch, under the name most callers give it.
    /// </summary>
    [Parameter] public bool IsEnabled { get => Enabled; set => Enabled = value; }
    /// <summary>Nothing is rendered when false, not even the label.</summary>
    [Parameter] public bool IsVisible { get; set; } = true;
    [Parameter] public string Width { get; set; } = "100px";
    [Parameter] public AsControlSize InputSize { get; set; } = AsControlSize.Medium;
    /// <summary>Same as InputSize.</summary>
    [Parameter] public AsControlSize Size { get => InputSize; set => InputSize = value; }
    [Parameter] public DateTime MinValue { get; set; } = new DateTime(2000, 01, 01);
    [Parameter] public DateTime MaxValue { get; set; } = new DateTime(2099, 12, 31, 23, 59, 59);

    [Parameter]
    public TValue? Value
    {
        get => _value;
        set
        {
            var hasChanged = false;

            // XOR is true when exactly one side is null. When both are null, nothing changed.
            // Equals runs only on a non-null value, so it cannot throw.
            if (value == null ^ _value == null)
            {
                hasChanged = true;
            }
            else if (value != null && !value.Equals(_value))
            {
                hasChanged = true;
            }

            if (hasChanged)
            {
                _value = value;
                ValueChanged.InvokeAsync(value);
            }
        }
    }

    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
    [Parameter] public Expression<Func<TValue>>? Validate { get; set; }

    /// <summary>Same as Validate.</summary>
    [Parameter] public Expression<Func<TValue>>? For { get => Validate; set => Validate = value; }
    /// <summary>Same as Validate.</summary>
    [Parameter] public Expression<Func<TValue>>? ValidationFor { get => Validate; set => Validate = value; }
    /// <summary>
    /// Set by @bind-Value (and by callers that pass the bound field). Only accepted: validation messages follow
    /// Validate, because a ValidationMessage outside an EditForm would throw.
    /// </summary>
    [Parameter] public Expression<Func<TValue>>? ValueExpression { get; set; }

    private string TelerikSize
    {
        get
        {
            // Maps to Telerik size codes. An undefined enum value falls back to medium, the same
            // as the default InputSize.
            return InputSize switch
            {
                AsControlSize.Small => "sm",
                AsControlSize.Medium => "md",
                AsControlSize.Large => "lg",
                _ => "md",
            };
        }
    }
}
