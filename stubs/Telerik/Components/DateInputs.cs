// Stand-in for TelerikDatePicker, TelerikDateInput, TelerikTimePicker and DatePickerFormatPlaceholder of Telerik UI
// for Blazor: the browser's date/time inputs bound to a DateTime (or DateTime?) value, kept between Min and Max.
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components;

public abstract class TelerikDateInputBase<TValue> : TelerikInputBase<TValue>
{
    [Parameter] public DateTime Min { get; set; } = new DateTime(1900, 1, 1);
    [Parameter] public DateTime Max { get; set; } = new DateTime(2099, 12, 31, 23, 59, 59);
    /// <summary>.NET date format; decides whether a date, a time or both are edited.</summary>
    [Parameter] public string? Format { get; set; }
    [Parameter] public string? Placeholder { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }

    /// <summary>"date", "time" or "datetime-local".</summary>
    protected abstract string InputType { get; }

    protected static string InputTypeFor(string? format, string fallback)
    {
        if (string.IsNullOrEmpty(format)) return fallback;
        // A one-letter format is a standard one ("t", "D", "g"): its pattern tells what it shows.
        if (format.Length == 1) format = CultureInfo.CurrentCulture.DateTimeFormat.GetAllDateTimePatterns(format[0])[0];
        var hasDate = format.IndexOfAny(new[] { 'd', 'M', 'y' }) >= 0;
        var hasTime = format.IndexOfAny(new[] { 'H', 'h', 'm' }) >= 0;
        return hasDate && hasTime ? "datetime-local" : hasTime ? "time" : "date";
    }

    private string WireFormat => InputType switch
    {
        "time" => "HH:mm",
        "datetime-local" => "yyyy-MM-ddTHH:mm",
        _ => "yyyy-MM-dd"
    };

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var current = Value is DateTime date ? date : (DateTime?)null;
        builder.AddContent(0, ChildContent);
        builder.OpenElement(1, "input");
        builder.AddAttribute(3, "type", InputType);
        builder.AddAttribute(4, "id", Id);
        builder.AddAttribute(5, "class", CssClass("k-datepicker k-input"));
        builder.AddAttribute(6, "style", WidthStyle);
        builder.AddAttribute(7, "placeholder", Placeholder);
        builder.AddAttribute(8, "title", current?.ToString(Format ?? (InputType == "time" ? "t" : "d"), CultureInfo.CurrentCulture));
        if (InputType != "time")
        {
            builder.AddAttribute(9, "min", Min.ToString(WireFormat, CultureInfo.InvariantCulture));
            builder.AddAttribute(10, "max", Max.ToString(WireFormat, CultureInfo.InvariantCulture));
        }
        builder.AddAttribute(11, "disabled", !Enabled);
        builder.AddAttribute(12, "value", current?.ToString(WireFormat, CultureInfo.InvariantCulture));
        builder.AddAttribute(13, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async e =>
        {
            await SetValueAsync(Parse(e.Value?.ToString(), current));
            await RaiseChangeAsync();
        }));
        builder.CloseElement();
    }

    private TValue Parse(string? text, DateTime? current)
    {
        if (string.IsNullOrEmpty(text))
        {
            return Nullable.GetUnderlyingType(typeof(TValue)) != null ? default! : Value;
        }
        DateTime parsed;
        if (InputType == "time")
        {
            if (!TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out var time)) return Value;
            // A time picker keeps the date part of the value it edits.
            parsed = (current ?? DateTime.Today).Date.Add(time);
        }
        else if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
        {
            return Value;
        }
        else if (InputType == "date" && current.HasValue)
        {
            // A date picker keeps the time part of the value it edits.
            parsed = parsed.Date.Add(current.Value.TimeOfDay);
        }
        if (InputType != "time")
        {
            if (parsed < Min) parsed = Min;
            if (parsed > Max) parsed = Max;
        }
        return (TValue)(object)parsed;
    }
}

public class TelerikDatePicker<TValue> : TelerikDateInputBase<TValue>
{
    protected override string InputType => InputTypeFor(Format, "date") == "time" ? "date" : InputTypeFor(Format, "date");
}

public class TelerikDateInput<TValue> : TelerikDateInputBase<TValue>
{
    protected override string InputType => InputTypeFor(Format, "date");
}

public class TelerikTimePicker<TValue> : TelerikDateInputBase<TValue>
{
    /// <summary>Accepted and ignored: only sets the rendered size.</summary>
    [Parameter] public string? Size { get; set; }

    protected override string InputType => "time";
}

/// <summary>Placeholders of the date parts; the browser's date input shows its own, so these are accepted and ignored.</summary>
public class DatePickerFormatPlaceholder : ComponentBase
{
    [Parameter] public string? Year { get; set; }
    [Parameter] public string? Month { get; set; }
    [Parameter] public string? Day { get; set; }
}
