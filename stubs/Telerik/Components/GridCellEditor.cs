// Helper of the Telerik UI for Blazor stand-in (namespace Telerik.Blazor.Components.Grid, which part 004 imports): the
// editor a grid shows in a cell being edited, chosen from the field's type.
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telerik.Blazor.Components.Grid;

internal static class GridCellEditor
{
    /// <summary>A checkbox for bool, a number box for numbers, a date box for DateTime, else a text box (or area).</summary>
    public static void Render(RenderTreeBuilder builder, object receiver, Type fieldType, object? value, bool textArea,
        Func<object?, Task> changed, Action? leave)
    {
        var type = Nullable.GetUnderlyingType(fieldType) ?? fieldType;
        var isNumber = type == typeof(int) || type == typeof(long) || type == typeof(decimal) || type == typeof(double) ||
                       type == typeof(float) || type == typeof(short);
        // Plain HTML inputs stand in for the editors here, whereas the Telerik grid's default
        // editors are its own CheckBox, NumericTextBox, DatePicker and TextBox components.
        builder.OpenElement(0, textArea ? "textarea" : "input");
        builder.AddAttribute(1, "class", "k-input k-grid-edit-cell");
        builder.AddAttribute(2, "style", "width:100%;box-sizing:border-box;");
        builder.AddAttribute(3, "autofocus", true);
        if (type == typeof(bool))
        {
            builder.AddAttribute(4, "type", "checkbox");
            builder.AddAttribute(5, "checked", value is true);
            builder.AddAttribute(6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(receiver, e => changed(e.Value is true)));
        }
        else
        {
            if (!textArea) builder.AddAttribute(7, "type", isNumber ? "number" : type == typeof(DateTime) ? "date" : "text");
            if (isNumber) builder.AddAttribute(8, "step", "any");
            builder.AddAttribute(9, "value", value switch
            {
                DateTime date => date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                IFormattable number when isNumber => number.ToString(null, CultureInfo.InvariantCulture),
                _ => Convert.ToString(value, CultureInfo.CurrentCulture)
            });
            builder.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(receiver, e =>
            {
                var text = e.Value?.ToString();
                object? converted = text;
                if (isNumber && !string.IsNullOrEmpty(text)) converted = decimal.Parse(text, CultureInfo.InvariantCulture);
                if (type == typeof(DateTime) && !string.IsNullOrEmpty(text)) converted = DateTime.Parse(text, CultureInfo.InvariantCulture);
                return changed(converted);
            }));
        }
        if (leave != null) builder.AddAttribute(11, "onblur", EventCallback.Factory.Create(receiver, leave));
        builder.AddEventStopPropagationAttribute(12, "onclick", true);
        builder.CloseElement();
    }
}
