/*
 * Shows an expense approval state as an icon followed by its localized label, colored by state.
 * Approved gets a success-colored check, Rejected an error-colored ban, and New a gray pause icon.
 * Any other state renders nothing.
 */
using Zenrinia.Spa.Util;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Jobs;
using ExpenseApprovalState = Gallerio.Zenrinia.DomainModel.Jobs.ExpenseApprovalState2;

namespace Zenrinia.Spa.Views.Components.Grid.Jobs;

public class ExpenseEntryApprovalStateGridCell : ComponentBase
{
    [Parameter]
    public ExpenseApprovalState ApprovalState { get; set; }

    /// <summary>
    /// The label is resolved by UtilAppLocalization.GetEnumLabel each time it is read, and it is
    /// read only in the three matched branches.
    /// </summary>
    private string ApprovalStateLabel => UtilAppLocalization.GetEnumLabel(ApprovalState);

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
switch (ApprovalState)
{
case ExpenseApprovalState.Approved:
__builder.OpenElement(0, "div");
__builder.AddAttribute(1, "class", "color-success");
// The icon markup ends in a space, so the label text that follows is separated from the icon.
__builder.AddMarkupContent(2, "<i class=\"fas fa-check fa-lg\"></i> ");
__builder.AddContent(3, ApprovalStateLabel);
__builder.CloseElement();
break;
case ExpenseApprovalState.Rejected:
__builder.OpenElement(4, "div");
__builder.AddAttribute(5, "class", "color-error");
__builder.AddMarkupContent(6, "<i class=\"fas fa-ban fa-lg\"></i> ");
__builder.AddContent(7, ApprovalStateLabel);
__builder.CloseElement();
break;
case ExpenseApprovalState.New:
__builder.OpenElement(8, "div");
__builder.AddAttribute(9, "class", "color-gray");
__builder.AddMarkupContent(10, "<i class=\"fas fa-pause-circle fa-lg\"></i> ");
__builder.AddContent(11, ApprovalStateLabel);
__builder.CloseElement();
break;
}
    }
}
