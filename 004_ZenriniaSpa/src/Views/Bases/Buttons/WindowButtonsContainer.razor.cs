/*
 * Lays out the shared window button bar with no buttons of its own. LeftButtonsContent and
 * RightButtonsContent go into the left and right divs, which use the same class names as the other
 * window button components so they share styling. A fragment left null renders nothing, leaving
 * its div empty.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Zenrinia.Spa.Views.Bases.Buttons
{
    public class WindowButtonsContainer : ComponentBase
    {
        [Parameter]
        public RenderFragment LeftButtonsContent { get; set; } = null!;
        [Parameter]
        public RenderFragment RightButtonsContent { get; set; } = null!;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "window__buttons");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "window__buttons-left");
            builder.AddContent(4, LeftButtonsContent);
            builder.CloseElement();

            builder.AddMarkupContent(5, "\r\n    ");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "window__buttons-right");
            builder.AddContent(8, RightButtonsContent);
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
