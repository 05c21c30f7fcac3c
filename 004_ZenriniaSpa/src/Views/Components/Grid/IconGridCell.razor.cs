/*
 * Renders a centered Font Awesome icon only when IsVisible is true. IconClass picks the icon and
 * defaults to fa-check, and Class appends extra classes to the wrapper.
 */
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Grid;

public class IconGridCell: ComponentBase
{
    [Parameter]
    public bool IsVisible { get; set; } = false;

    [Parameter]
    public string IconClass { get; set; } = "fa-check";

    [Parameter]
    public string Class { get; set; } = string.Empty;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        if (IsVisible)
        {
            __builder.OpenElement(0, "div");
            // With an empty Class the wrapper's class list ends in a space, which browsers ignore.
            __builder.AddAttribute(1, "class", "grid-cell-centered " + Class);
            __builder.OpenElement(2, "i");
            __builder.AddAttribute(3, "class", "fas " + IconClass);
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
