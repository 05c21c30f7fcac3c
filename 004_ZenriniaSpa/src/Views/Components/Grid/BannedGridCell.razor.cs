/*
 * Renders a centered ban icon in the error color when IsBanned is true. Otherwise it renders
 * nothing, leaving the grid cell empty.
 */
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Grid;

public class BannedGridCell : ComponentBase
{
    [Parameter]
    public bool IsBanned { get; set; }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        if (IsBanned == true)
        {
__builder.AddMarkupContent(0, "<div class=\"grid-cell-centered color-error\"><i class=\"fas fa-ban\"></i></div>");
        }
    }
}
