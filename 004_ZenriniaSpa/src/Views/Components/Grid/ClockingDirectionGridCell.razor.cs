/*
 * Shows a green right arrow for an In clocking and a red left arrow for Out. Any other value of
 * the aliased enum renders nothing, so the cell stays empty.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Attendance;
using ClockingDirectionType = Gallerio.Zenrinia.DomainModel.Attendance.ClockingDirectionType2;

namespace Zenrinia.Spa.Views.Components.Grid;

public class ClockingDirectionGridCell : ComponentBase
{
    [Parameter]
    public ClockingDirectionType ClockingDirection { get; set; }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        if (ClockingDirection == ClockingDirectionType.In)
        {
            // The two branches use distinct sequence numbers, 0 and 1, so render diffs treat them
            // as separate content.
            __builder.AddMarkupContent(0, "<div class=\"grid-cell-centered color-success\"><i class=\"fas fa-arrow-right\"></i></div>");
        }
        else if (ClockingDirection == ClockingDirectionType.Out)
        {
            __builder.AddMarkupContent(1, "<div class=\"grid-cell-centered color-error\"><i class=\"fas fa-arrow-left\"></i></div>");
        }
    }
}
