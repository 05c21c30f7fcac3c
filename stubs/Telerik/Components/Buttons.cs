// Stand-in for TelerikButton, TelerikToggleButton, TelerikIcon, TelerikTooltip, TelerikProgressBar (with
// ProgressBarLabel) and TelerikRootComponent of Telerik UI for Blazor, rendered as plain HTML.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telerik.Blazor.Components;

internal static class IconMarkup
{
    /// <summary>An icon given by name ("edit" becomes class k-i-edit) and/or by its own classes.</summary>
    public static void Render(RenderTreeBuilder builder, string? icon, string? iconClass)
    {
        var name = icon;
        if (string.IsNullOrWhiteSpace(name) && string.IsNullOrWhiteSpace(iconClass)) return;
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", string.Join(' ', new[]
        {
            "k-icon",
            string.IsNullOrWhiteSpace(name) ? null : "k-i-" + name,
            iconClass
        }.Where(part => !string.IsNullOrWhiteSpace(part))));
        builder.AddAttribute(2, "aria-hidden", "true");
        builder.CloseElement();
    }
}

public class TelerikButton : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
    [Parameter] public ButtonType ButtonType { get; set; } = ButtonType.Submit;
    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public string? Id { get; set; }
    [Parameter] public string? Class { get; set; }
    [Parameter] public string? Title { get; set; }
    /// <summary>Name of an icon (rendered as class k-i-name).</summary>
    [Parameter] public string? Icon { get; set; }
    [Parameter] public string? IconClass { get; set; }
    [Parameter] public string? ImageUrl { get; set; }
    /// <summary>Accepted and ignored: only colours and sizes the button.</summary>
    [Parameter] public string? ThemeColor { get; set; }
    /// <summary>
    /// Size is ignored in this stub, unlike Telerik, which adds a matching size class to the
    /// button.
    /// </summary>
    [Parameter] public string? Size { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(2, "type", ButtonType.ToString().ToLowerInvariant());
        builder.AddAttribute(3, "id", Id);
        builder.AddAttribute(4, "class", $"k-button{(string.IsNullOrEmpty(ThemeColor) ? "" : " k-button-" + ThemeColor)} {Class}".Trim());
        builder.AddAttribute(5, "title", Title);
        builder.AddAttribute(6, "disabled", !Enabled);
        builder.AddAttribute(7, "onclick", OnClick);
        if (!string.IsNullOrEmpty(ImageUrl))
        {
            builder.OpenElement(8, "img");
            builder.AddAttribute(9, "src", ImageUrl);
            builder.AddAttribute(10, "class", "k-image");
            builder.AddAttribute(11, "alt", "");
            builder.CloseElement();
        }
        builder.OpenRegion(12);
        IconMarkup.Render(builder, Icon, IconClass);
        builder.CloseRegion();
        builder.AddContent(13, ChildContent);
        builder.CloseElement();
    }
}

/// <summary>A button that stays pressed (Selected) until clicked again.</summary>
public class TelerikToggleButton : ComponentBase
{
    [Parameter] public bool Selected { get; set; }
    [Parameter] public EventCallback<bool> SelectedChanged { get; set; }
    [Parameter] public string? Class { get; set; }
    [Parameter] public string? Title { get; set; }
    [Parameter] public string? Icon { get; set; }

    private async Task ToggleAsync(MouseEventArgs e)
    {
        Selected = !Selected;
        await SelectedChanged.InvokeAsync(Selected);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", $"k-button k-toggle-button{(Selected ? " k-selected" : "")} {Class}".Trim());
        builder.AddAttribute(3, "aria-pressed", Selected ? "true" : "false");
        builder.AddAttribute(4, "title", Title);
        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleAsync));
        builder.OpenRegion(6);
        IconMarkup.Render(builder, Icon, null);
        builder.CloseRegion();
        builder.CloseElement();
    }
}

public class TelerikIcon : ComponentBase
{
    [Parameter] public string? Icon { get; set; }
    [Parameter] public string? IconClass { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder) => IconMarkup.Render(builder, Icon, IconClass);
}

/// <summary>
/// A tooltip for the elements matching TargetSelector: the Template shows while the pointer is over such an element
/// when the tooltip follows it (a CSS :hover rule); elsewhere the elements' own title attribute serves.
/// </summary>
public class TelerikTooltip : ComponentBase
{
    [Parameter] public string? TargetSelector { get; set; }
    /// <summary>The tooltip's content; its context is the target selector.</summary>
    [Parameter] public RenderFragment<object>? Template { get; set; }

    private readonly string _id = "k-tooltip-" + Guid.NewGuid().ToString("N");

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (string.IsNullOrWhiteSpace(TargetSelector) || Template == null) return;
        builder.OpenElement(0, "style");
        // The :hover rule with the ~ combinator reaches the tooltip only when a matching element
        // is an earlier sibling of it. Telerik instead positions a popup next to any matching
        // element on the page.
        builder.AddContent(1, $"{TargetSelector}:hover ~ #{_id} {{ display:block !important; }}");
        builder.CloseElement();
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "id", _id);
        builder.AddAttribute(4, "class", "k-tooltip");
        builder.AddAttribute(5, "role", "tooltip");
        builder.AddAttribute(6, "style", "display:none;position:absolute;z-index:30000;background:#333;color:#fff;padding:4px 8px;border-radius:3px;");
        // Template gets the selector string in this stub, unlike Telerik, which passes a
        // TooltipTemplateContext holding the hovered target's data attributes.
        builder.AddContent(7, Template(TargetSelector));
        builder.CloseElement();
    }
}

public class ProgressBarLabelTemplateContext
{
    public double Value { get; set; }
}

public class TelerikProgressBar : ComponentBase
{
    [Parameter] public double Value { get; set; }
    [Parameter] public double Max { get; set; } = 100;
    [Parameter] public string? Class { get; set; }
    /// <summary>Holds a ProgressBarLabel.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }

    internal ProgressBarLabel? Label { get; set; }

    internal void LabelChanged() => StateHasChanged();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var percent = Max <= 0 ? 0 : Math.Clamp(Value / Max * 100, 0, 100);
        builder.OpenComponent<CascadingValue<TelerikProgressBar>>(0);
        builder.AddAttribute(1, "Value", this);
        builder.AddAttribute(2, "IsFixed", true);
        builder.AddAttribute(3, "ChildContent", ChildContent);
        builder.CloseComponent();
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", $"k-progressbar {Class}".Trim());
        builder.AddAttribute(6, "role", "progressbar");
        builder.AddAttribute(7, "aria-valuenow", Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        builder.AddAttribute(8, "aria-valuemax", Max.ToString(System.Globalization.CultureInfo.InvariantCulture));
        builder.AddAttribute(9, "style", "position:relative;background:#eee;height:1.4em;");
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "k-progress-status-wrap k-selected");
        builder.AddAttribute(12, "style", $"width:{percent.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)}%;height:100%;background:#3f83c8;");
        builder.CloseElement();
        if (Label == null || Label.Visible)
        {
            builder.OpenElement(13, "span");
            builder.AddAttribute(14, "class", "k-progress-status");
            builder.AddAttribute(15, "style", "position:absolute;inset:0;text-align:center;");
            if (Label?.Template != null) builder.AddContent(16, Label.Template(new ProgressBarLabelTemplateContext { Value = Value }));
            else builder.AddContent(17, $"{Math.Round(percent)}%");
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

/// <summary>The label of the enclosing progress bar: shown or not, and its template.</summary>
public class ProgressBarLabel : ComponentBase
{
    [CascadingParameter] private TelerikProgressBar? ProgressBar { get; set; }
    [Parameter] public bool Visible { get; set; } = true;
    [Parameter] public RenderFragment<ProgressBarLabelTemplateContext>? Template { get; set; }

    private bool? _shownVisible;

    /// <summary>The bar re-renders only when the label first appears or its visibility changes (the template is read at render).</summary>
    protected override void OnParametersSet()
    {
        if (ProgressBar == null || _shownVisible == Visible) return;
        _shownVisible = Visible;
        ProgressBar.Label = this;
        ProgressBar.LabelChanged();
    }
}

/// <summary>The outermost element of the application's layout; renders its content.</summary>
public class TelerikRootComponent : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "k-root-component");
        builder.AddContent(2, ChildContent);
        builder.CloseElement();
    }
}
