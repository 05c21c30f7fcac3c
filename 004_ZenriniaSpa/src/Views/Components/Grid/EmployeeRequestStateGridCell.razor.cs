/*
 * Maps a request state of the aliased enum to a centered icon. Approved gets a green check,
 * Rejected a red ban, and WaitingApproval an uncolored question mark.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Attendance;
using EmployeeRequestState = Gallerio.Zenrinia.DomainModel.Attendance.EmployeeRequestState2;

namespace Zenrinia.Spa.Views.Components.Grid;

public class EmployeeRequestStateGridCell : ComponentBase
{
    [Parameter]
    public EmployeeRequestState RequestState { get; set; }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
// A state that matches none of the three cases renders nothing, leaving the grid cell empty.
switch (RequestState)
{
case EmployeeRequestState.Approved:
__builder.AddMarkupContent(0, "<div class=\"grid-cell-centered color-success\"><i class=\"fas fa-check\"></i></div>");
break;
case EmployeeRequestState.Rejected:
__builder.AddMarkupContent(1, "<div class=\"grid-cell-centered color-error\"><i class=\"fas fa-ban\"></i></div>");
break;
case EmployeeRequestState.WaitingApproval:
__builder.AddMarkupContent(2, "<div class=\"grid-cell-centered\"><i class=\"fas fa-question\"></i></div>");
break;
}
    }
}
