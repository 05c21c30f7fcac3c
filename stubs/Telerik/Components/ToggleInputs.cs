// Stand-in for TelerikCheckBox and TelerikSwitch of Telerik UI for Blazor: a checkbox bound to a bool (or bool?) value.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components;

public class TelerikCheckBox<TValue> : TelerikInputBase<TValue>
{
    /// <summary>Shows the box as neither checked nor unchecked.</summary>
    [Parameter] public bool Indeterminate { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "input");
        builder.AddAttribute(2, "type", "checkbox");
        builder.AddAttribute(3, "id", Id);
        builder.AddAttribute(4, "class", CssClass("k-checkbox" + (Indeterminate ? " k-checkbox-indeterminate" : "")));
        builder.AddAttribute(5, "disabled", !Enabled);
        builder.AddAttribute(6, "checked", BindConverter.FormatValue(Value is true));
        builder.AddAttribute(7, "indeterminate", Indeterminate);
        builder.AddAttribute(8, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async e =>
        {
            await SetValueAsync((TValue)(object)(e.Value is true || e.Value?.ToString() == "true"));
            await RaiseChangeAsync();
        }));
        builder.SetUpdatesAttributeName("checked");
        builder.CloseElement();
    }
}

public class TelerikSwitch<TValue> : TelerikInputBase<TValue>
{
    [Parameter] public string? OnLabel { get; set; }
    [Parameter] public string? OffLabel { get; set; }
    [Parameter] public string? ScreenReaderText { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var on = Value is true;
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", CssClass("k-switch" + (on ? " k-switch-on" : " k-switch-off")));
        builder.AddAttribute(2, "style", WidthStyle);
        builder.OpenElement(3, "input");
        builder.AddAttribute(5, "type", "checkbox");
        builder.AddAttribute(6, "role", "switch");
        builder.AddAttribute(7, "id", Id);
        builder.AddAttribute(8, "aria-label", ScreenReaderText);
        builder.AddAttribute(9, "disabled", !Enabled);
        builder.AddAttribute(10, "checked", BindConverter.FormatValue(on));
        builder.AddAttribute(11, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async e =>
        {
            await SetValueAsync((TValue)(object)(e.Value is true || e.Value?.ToString() == "true"));
            await RaiseChangeAsync();
        }));
        builder.SetUpdatesAttributeName("checked");
        builder.CloseElement();
        builder.OpenElement(12, "span");
        builder.AddAttribute(13, "class", "k-switch-label");
        builder.AddContent(14, on ? OnLabel : OffLabel);
        builder.CloseElement();
        builder.CloseElement();
    }
}
