// Stand-in for TelerikTextBox, TelerikTextArea, TelerikMaskedTextBox and TelerikNumericTextBox of Telerik UI for
// Blazor: plain <input>/<textarea> elements that bind their value as the user types and raise OnChange on commit.
using System.Globalization;
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components;

public class TelerikTextBox : TelerikInputBase<string>
{
    [Parameter] public string? PlaceHolder { get; set; }
    [Parameter] public int? MaxLength { get; set; }
    [Parameter] public bool Password { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "input");
        builder.AddAttribute(2, "type", Password ? "password" : "text");
        builder.AddAttribute(3, "id", Id);
        builder.AddAttribute(4, "class", CssClass("k-textbox k-input"));
        builder.AddAttribute(5, "style", WidthStyle);
        builder.AddAttribute(6, "placeholder", PlaceHolder);
        if (MaxLength.HasValue) builder.AddAttribute(7, "maxlength", MaxLength.Value);
        builder.AddAttribute(8, "disabled", !Enabled);
        builder.AddAttribute(9, "value", Value);
        builder.AddAttribute(10, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetValueAsync(e.Value?.ToString() ?? string.Empty)));
        builder.AddAttribute(11, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, RaiseChangeAsync));
        builder.CloseElement();
    }
}

public class TelerikTextArea : TelerikInputBase<string>
{
    [Parameter] public string? PlaceHolder { get; set; }
    /// <summary>Grows with its text (rows follow the number of lines).</summary>
    [Parameter] public bool AutoSize { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "textarea");
        builder.AddAttribute(2, "id", Id);
        builder.AddAttribute(3, "class", CssClass("k-textarea k-input"));
        builder.AddAttribute(4, "style", WidthStyle);
        builder.AddAttribute(5, "placeholder", PlaceHolder);
        if (AutoSize) builder.AddAttribute(6, "rows", Math.Max(2, (Value ?? string.Empty).Split('\n').Length));
        builder.AddAttribute(7, "disabled", !Enabled);
        builder.AddAttribute(8, "value", Value);
        builder.AddAttribute(9, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetValueAsync(e.Value?.ToString() ?? string.Empty)));
        builder.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, RaiseChangeAsync));
        builder.CloseElement();
    }
}

/// <summary>
/// Text input following a mask: 0 is a digit, 9 a digit or space, L a letter, ? a letter or space, A a letter or digit,
/// a letter, digit or space, &amp; and C any character; other mask characters are literals. IncludeLiterals keeps the
/// literals in Value.
/// </summary>
public class TelerikMaskedTextBox : TelerikInputBase<string>
{
    [Parameter] public string Mask { get; set; } = string.Empty;
    [Parameter] public bool IncludeLiterals { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "input");
        builder.AddAttribute(2, "type", "text");
        builder.AddAttribute(3, "id", Id);
        builder.AddAttribute(4, "class", CssClass("k-maskedtextbox k-input"));
        builder.AddAttribute(5, "style", WidthStyle);
        builder.AddAttribute(6, "placeholder", Mask);
        builder.AddAttribute(7, "disabled", !Enabled);
        builder.AddAttribute(8, "value", Format(Value));
        builder.AddAttribute(9, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async e =>
        {
            await SetValueAsync(Apply(e.Value?.ToString() ?? string.Empty));
            await RaiseChangeAsync();
        }));
        builder.CloseElement();
    }

    private static bool IsSlot(char m) => "09#LlAa?&C".IndexOf(m) >= 0;

    private static bool Fits(char m, char c) => m switch
    {
        '0' => char.IsDigit(c),
        '9' or '#' => char.IsDigit(c) || c == ' ',
        'L' => char.IsLetter(c),
        '?' => char.IsLetter(c) || c == ' ',
        'A' => char.IsLetterOrDigit(c),
        'a' => char.IsLetterOrDigit(c) || c == ' ',
        _ => true
    };

    /// <summary>Fills the mask's slots with the typed characters that fit them, in order.</summary>
    private string Apply(string typed)
    {
        if (string.IsNullOrEmpty(Mask)) return typed;
        var input = new Queue<char>(typed.Where(c => !Mask.Contains(c) || char.IsLetterOrDigit(c)));
        var result = new StringBuilder();
        foreach (var m in Mask)
        {
            if (!IsSlot(m))
            {
                if (IncludeLiterals) result.Append(m);
                continue;
            }
            while (input.Count > 0 && !Fits(m, input.Peek())) input.Dequeue();
            result.Append(input.Count > 0 ? input.Dequeue() : '_');
        }
        return result.ToString();
    }

    /// <summary>Shows the value inside the mask, adding the literals when the value holds none.</summary>
    private string Format(string? value)
    {
        if (string.IsNullOrEmpty(Mask) || string.IsNullOrEmpty(value) || IncludeLiterals) return value ?? string.Empty;
        var chars = new Queue<char>(value);
        var result = new StringBuilder();
        foreach (var m in Mask) result.Append(IsSlot(m) ? (chars.Count > 0 ? chars.Dequeue() : '_') : m);
        return result.ToString();
    }
}

/// <summary>Number input kept between Min and Max, rounded to Decimals; Arrows shows the browser's step arrows.</summary>
public class TelerikNumericTextBox<TValue> : TelerikInputBase<TValue>
{
    [Parameter] public TValue? Min { get; set; }
    [Parameter] public TValue? Max { get; set; }
    [Parameter] public TValue? Step { get; set; }
    [Parameter] public int? Decimals { get; set; }
    /// <summary>Format of the shown number (a .NET numeric format such as "N2"), used while the input is not being edited.</summary>
    [Parameter] public string? Format { get; set; }
    [Parameter] public bool Arrows { get; set; } = true;

    private bool _editing;
    // Min, Max and Step bind only when the caller gives them: unset, a number type's holds 0, which is no bound.
    private bool _hasMin, _hasMax, _hasStep;

    public override Task SetParametersAsync(ParameterView parameters)
    {
        _hasMin = parameters.TryGetValue<object>(nameof(Min), out var min) && min != null;
        _hasMax = parameters.TryGetValue<object>(nameof(Max), out var max) && max != null;
        _hasStep = parameters.TryGetValue<object>(nameof(Step), out var step) && step != null;
        return base.SetParametersAsync(parameters);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var shown = !_editing && !string.IsNullOrEmpty(Format) && Value is IFormattable formattable
            ? formattable.ToString(Format, CultureInfo.CurrentCulture)
            : Convert.ToString(Value, CultureInfo.InvariantCulture);
        builder.OpenElement(0, "input");
        builder.AddAttribute(2, "type", Arrows && _editing ? "number" : "text");
        builder.AddAttribute(3, "inputmode", "decimal");
        builder.AddAttribute(4, "id", Id);
        builder.AddAttribute(5, "class", CssClass("k-numerictextbox k-input"));
        builder.AddAttribute(6, "style", WidthStyle);
        if (_hasMin) builder.AddAttribute(7, "min", Convert.ToString(Min, CultureInfo.InvariantCulture));
        if (_hasMax) builder.AddAttribute(8, "max", Convert.ToString(Max, CultureInfo.InvariantCulture));
        builder.AddAttribute(9, "step", _hasStep ? Convert.ToString(Step, CultureInfo.InvariantCulture) : "any");
        builder.AddAttribute(10, "disabled", !Enabled);
        builder.AddAttribute(11, "value", shown);
        builder.AddAttribute(12, "onfocus", EventCallback.Factory.Create(this, () => _editing = true));
        builder.AddAttribute(13, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async e =>
        {
            _editing = false;
            await SetValueAsync(Parse(e.Value?.ToString()));
            await RaiseChangeAsync();
        }));
        builder.AddAttribute(14, "onblur", EventCallback.Factory.Create(this, () => _editing = false));
        builder.CloseElement();
    }

    private TValue Parse(string? text)
    {
        var target = Nullable.GetUnderlyingType(typeof(TValue)) ?? typeof(TValue);
        if (string.IsNullOrWhiteSpace(text))
        {
            return Nullable.GetUnderlyingType(typeof(TValue)) != null ? default! : Value;
        }
        text = text.Trim();
        if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var number) &&
            !decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
        {
            return Value;
        }
        // Min and Max may be the type's extremes (double.MaxValue), so they are compared as doubles.
        if (_hasMin && (double)number < Convert.ToDouble(Min, CultureInfo.InvariantCulture)) number = Convert.ToDecimal(Min, CultureInfo.InvariantCulture);
        if (_hasMax && (double)number > Convert.ToDouble(Max, CultureInfo.InvariantCulture)) number = Convert.ToDecimal(Max, CultureInfo.InvariantCulture);
        if (Decimals.HasValue) number = Math.Round(number, Decimals.Value);
        if (target == typeof(int) || target == typeof(long) || target == typeof(short) || target == typeof(byte)) number = Math.Round(number);
        try
        {
            return (TValue)Convert.ChangeType(number, target, CultureInfo.InvariantCulture);
        }
        catch (OverflowException)
        {
            return Value;
        }
    }
}
