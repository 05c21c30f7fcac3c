/*
 * Renders a bare layout with the page body inside a main element, followed by the Toaster and
 * Spinner components. All of it sits inside TelerikRootComponent, which Telerik components in the
 * page render under.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Views.Components.Application;

namespace Zenrinia.Spa.Views.Shared;

public class EmptyLayout : LayoutComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikRootComponent>(0);
        // Sequence numbers are fixed literals, one per position, so the renderer can match frames
        // across renders; they must stay distinct within this fragment.
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(2, "main");
            content.AddAttribute(3, "class", "empty-layout-main");
            content.AddContent(4, Body);
            content.CloseElement();

            content.AddMarkupContent(5, "\r\n    ");
            content.OpenComponent<Toaster>(6);
            content.CloseComponent();

            content.AddMarkupContent(7, "\r\n    ");
            content.OpenComponent<Spinner>(8);
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
