/*
 * Form state for an employee request: a numeric type, plus a nullable state, from and to dates,
 * and an approval comment.
 */
namespace Zenrinia.Spa.Model.Attendance.EmployeeRequests;

public class EmployeeRequestFormModel
{
    public int RequestType { get; set; }

    public string? RequestState { get; set; }

    public DateTime? FromDate { get; set; }
    public DateTime? ToDate { get; set; }

    public string? ApprovalComment { get; set; }
}
