/*
 * Same parameters as the plain text area plus ReadOnly, which defaults to false; Value keeps a
 * private copy and calls ValueChanged only when the string really changes.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Linq.Expressions;

#nullable enable
namespace Zenrinia.Spa.Views.Bases.Controls;

public partial class AsTextArea2 : ComponentBase
{
    private string _value = string.Empty;

    [Parameter] public string Id { get; set; } = string.Empty;
    [Parameter] public string Label { get; set; } = string.Empty;
    [Parameter] public string PlaceHolder { get; set; } = string.Empty;
    [Parameter] public bool IsEnabled { get; set; } = true;
    [Parameter] public bool ReadOnly { get; set; }
    [Parameter] public Expression<Func<string>>? Validate { get; set; }

    [Parameter]
    public string Value
    {
        get => _value;
        set
        {
            // Strings compare by value; null differs from the empty default, so setting null
            // counts as a change and is passed on.
            if (_value != value)
            {
                _value = value;
                ValueChanged.InvokeAsync(value);
            }
        }
    }

    [Parameter] public EventCallback<string> ValueChanged { get; set; }
}
