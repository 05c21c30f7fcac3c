/*
 * Formats one employee request's creation time, approval time and approval state for display.
 * Dates join the short date and short time of the current culture with a space, a missing approval
 * date gives an empty string, and the state label comes from UtilAppLocalization.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests;

public sealed partial class RequestStateView
{
    [Parameter]
    public EmployeeRequest2 EmployeeRequest { get; set; }

    private string DateCreated =>
        EmployeeRequest.DateCreated.ToShortDateString() + " " + EmployeeRequest.DateCreated.ToShortTimeString();

    private string ApprovalDate =>
        EmployeeRequest.ApprovalDate.HasValue
            ? EmployeeRequest.ApprovalDate.Value.ToShortDateString() + " " + EmployeeRequest.ApprovalDate.Value.ToShortTimeString()
            : string.Empty;

    private string ApprovalState =>
        UtilAppLocalization.GetEnumLabel(EmployeeRequest.ApprovalState);
}
