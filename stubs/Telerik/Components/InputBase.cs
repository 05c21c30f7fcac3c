// Stand-in for the common part of the input components of Telerik UI for Blazor: a bound Value with ValueChanged and
// ValueExpression, OnChange on commit, Id/Class/Width/Enabled, and the EditContext notified of each change.
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace Telerik.Blazor.Components;

public abstract class TelerikInputBase<TValue> : ComponentBase
{
    [CascadingParameter] private EditContext? CascadedEditContext { get; set; }

    [Parameter] public TValue Value { get; set; } = default!;
    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
    [Parameter] public Expression<Func<TValue>>? ValueExpression { get; set; }
    /// <summary>Raised when the user commits a value (leaves the input or picks an item).</summary>
    [Parameter] public EventCallback<object> OnChange { get; set; }
    [Parameter] public string? Id { get; set; }
    [Parameter] public string? Class { get; set; }
    [Parameter] public string? Width { get; set; }
    [Parameter] public bool Enabled { get; set; } = true;

    protected EditContext? EditContext => CascadedEditContext;

    protected FieldIdentifier? Field => ValueExpression != null ? FieldIdentifier.Create(ValueExpression) : null;

    /// <summary>Sets the value, tells the owner and the form; does nothing when the value is unchanged.</summary>
    protected async Task SetValueAsync(TValue value)
    {
        if (EqualityComparer<TValue>.Default.Equals(value, Value)) return;
        Value = value;
        await ValueChanged.InvokeAsync(value);
        if (EditContext != null && Field is { } field) EditContext.NotifyFieldChanged(field);
    }

    protected Task RaiseChangeAsync() => OnChange.InvokeAsync(Value);

    /// <summary>The component's class, the caller's Class and the form's valid/invalid class.</summary>
    protected string CssClass(string baseClass)
    {
        var parts = new List<string> { baseClass };
        if (!string.IsNullOrWhiteSpace(Class)) parts.Add(Class!);
        if (!Enabled) parts.Add("k-disabled");
        if (EditContext != null && Field is { } field)
        {
            var fieldClass = EditContext.FieldCssClass(field);
            if (fieldClass.Contains("invalid")) parts.Add("k-invalid");
            parts.Add(fieldClass);
        }
        return string.Join(' ', parts);
    }

    protected string? WidthStyle => string.IsNullOrWhiteSpace(Width) ? null : $"width:{Width}";
}
