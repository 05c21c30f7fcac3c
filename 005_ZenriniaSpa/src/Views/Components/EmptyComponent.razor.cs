/*
 * Component that renders a single div holding a non-breaking space and nothing else.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Zenrinia.Spa.Views.Components;

public class EmptyComponent : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<div>&nbsp;</div>");
    }
}
