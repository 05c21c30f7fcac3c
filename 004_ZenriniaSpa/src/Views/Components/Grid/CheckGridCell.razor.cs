/*
 * Renders a centered check-circle icon whose tooltip and color follow IsChecked. Checked cells use
 * CheckedTitle and the default color; unchecked cells add the disabled color class and use
 * UncheckedTitle.
 */
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Grid;

public class CheckGridCell : ComponentBase
{
    [Parameter]
    public bool IsChecked { get; set; }

    [Parameter]
    public string CheckedTitle { get; set; } = string.Empty;

    [Parameter]
    public string UncheckedTitle { get; set; } = string.Empty;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // When checked, the empty class leaves a trailing space, as in "fas fa-check-circle fa-lg
        // ", which browsers ignore.
        var colorClass = IsChecked ? "" : "color-disabled";
        var tooltip = IsChecked ? CheckedTitle : UncheckedTitle;

        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "grid-cell-centered");
        __builder.OpenElement(2, "i");
        __builder.AddAttribute(3, "class", "fas fa-check-circle fa-lg " + colorClass);
        __builder.AddAttribute(4, "title", tooltip);
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
