/*
 * Renders a titled group inside a ribbon tab. The child content sits above the title, and a
 * separator div follows the section as a sibling rather than inside it.
 */
using Microsoft.AspNetCore.Components;
#nullable disable
namespace Zenrinia.Spa.Views.Components.Layout.RibbonMenu;

public class RibbonTabSection : ComponentBase
{
    [Parameter] public string Title { get; set; }
    [Parameter] public RenderFragment ChildContent { get; set; }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "as-ribbon__section");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "as-ribbon__section-items");
        __builder.AddContent(4, ChildContent);
        __builder.CloseElement();
        __builder.AddMarkupContent(5, "\r\n\r\n    ");
        __builder.OpenElement(6, "div");
        __builder.AddAttribute(7, "class", "as-ribbon__section-title");
        __builder.AddContent(8, Title);
        __builder.CloseElement();
        __builder.CloseElement();
        // The separator is emitted after the section's closing tag, so every section, including
        // the last one in a tab, is followed by one.
        __builder.AddMarkupContent(9, "\r\n\r\n<div class=\"as-ribbon__section-sep\"></div>");
    }
}
