/*
 * Parameters for a single-line text input: optional MaxLength, password mode, CSS class and width.
 * As in the text areas, Value keeps a private copy and forwards only changed strings through
 * ValueChanged.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Linq.Expressions;

#nullable enable
namespace Zenrinia.Spa.Views.Bases.Controls;

public partial class AsTextBox : ComponentBase
{
    private string _value = string.Empty;

    [Parameter] public string Id { get; set; } = string.Empty;
    [Parameter] public string CssClass { get; set; } = string.Empty;
    [Parameter] public string Label { get; set; } = string.Empty;
    [Parameter] public string PlaceHolder { get; set; } = string.Empty;
    [Parameter] public bool IsEnabled { get; set; } = true;
    [Parameter] public int? MaxLength { get; set; }
    [Parameter] public bool IsPassword { get; set; }
    [Parameter] public Expression<Func<string>>? Validate { get; set; }

    [Parameter]
    public string Value
    {
        get => _value;
        set
        {
            if (_value != value)
            {
                _value = value;
                ValueChanged.InvokeAsync(value);
            }
        }
    }

    [Parameter]
    public EventCallback<string> ValueChanged { get; set; }
    /// <summary>
    /// Width has no initializer, so it stays null unless the caller passes one, unlike the other
    /// string parameters, which start empty.
    /// </summary>
    [Parameter]
    public string Width { get; set; }
}
