/*
 * Holds the parameters of a text-area component; the Value setter is the only writer of the
 * backing field and tells the parent through ValueChanged.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Linq.Expressions;

#nullable enable
namespace Zenrinia.Spa.Views.Bases.Controls;

public partial class AsTextArea : ComponentBase
{
    private string _value = string.Empty;

    [Parameter] public string Id { get; set; } = string.Empty;
    [Parameter] public string Label { get; set; } = string.Empty;
    [Parameter] public string PlaceHolder { get; set; } = string.Empty;
    [Parameter] public bool IsEnabled { get; set; } = true;
    [Parameter] public Expression<Func<string>>? Validate { get; set; }

    [Parameter]
    public string Value
    {
        get => _value;
        set
        {
            // Comparing first means a parent setting back the same string, as two-way binding does
            // after each edit, raises no second ValueChanged.
            if (_value != value)
            {
                _value = value;
                ValueChanged.InvokeAsync(value);
            }
        }
    }

    [Parameter] public EventCallback<string> ValueChanged { get; set; }
}
