/*
 * Turns employee requests into grid rows that carry the level of the requesting employee alongside
 * the request. Each row exposes labels for the employee, approvers, voice, causal, job, level and
 * enum states. The id labels are read from static maps shared by all rows, which the caller fills
 * before the grid reads them. Every id label goes through the private Label helper.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row of an employee request: the request's own fields, copied from it, and the level of
/// the employee who made it (0 when the employee is not known); the grid shows the labels below in place of the
/// ids and states.
/// </summary>
public class EmployeeRequestDataView : EmployeeRequest2
{
    public EmployeeRequestDataView()
    {
    }

    public EmployeeRequestDataView(EmployeeRequest2 request, Employee2? employee)
    {
        UtilReflection.ShallowCopy(request, this);

        IdEmployeeLevel = employee?.IdEmployeeLevel ?? 0;
    }

    public static Dictionary<long, string> UsersLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();

    public static Dictionary<long, string> ClockingCausalsLabels { get; set; } = new();

    public static Dictionary<long, string> BaseVoicesLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeeLevelsLabels { get; set; } = new();

    public static Dictionary<long, string> JobsLabels { get; set; } = new();

    /// <summary>
    /// Set only by the constructor from the employee; a level of 0 gets the label of key 0, or an
    /// empty one when the map lacks that key.
    /// </summary>
    public long IdEmployeeLevel { get; set; }

    [LabelFor(nameof(IdEmployee))]
    public string EmployeeLabel => Label(EmployeesLabels, IdEmployee);

    [LabelFor(nameof(IdEmployeeLevel))]
    public string EmployeeLevelLabel => Label(EmployeeLevelsLabels, IdEmployeeLevel);

    [LabelFor(nameof(IdVoice))]
    public string VoiceLabel => Label(BaseVoicesLabels, IdVoice);

    [LabelFor(nameof(IdClockingCausal))]
    public string ClockingCausalLabel => Label(ClockingCausalsLabels, IdClockingCausal);

    /// <summary>
    /// A request with no job looks up key 0, so its label is empty unless the map has an entry for
    /// 0.
    /// </summary>
    [LabelFor(nameof(IdJob))]
    public string JobLabel => Label(JobsLabels, IdJob ?? 0);

    [LabelFor(nameof(IdResponsibleApprover))]
    public string ResponsibleApproverLabel => Label(EmployeesLabels, IdResponsibleApprover);

    [LabelFor(nameof(IdSupervisorApprover))]
    public string SupervisorApproverLabel => Label(EmployeesLabels, IdSupervisorApprover);

    [LabelFor(nameof(IdUserApprover))]
    public string UserApproverLabel => Label(UsersLabels, IdUserApprover);

    [LabelFor(nameof(RequestType))]
    public string RequestTypeLabel => RequestType.GetEnumLabel();

    [LabelFor(nameof(ApprovalState))]
    public string ApprovalStateLabel => ApprovalState.GetEnumLabel();

    [LabelFor(nameof(State))]
    public string StateLabel => State.GetEnumLabel();

    [LabelFor(nameof(ClockingDirection))]
    public string ClockingDirectionLabel => ClockingDirection.GetEnumLabel();

    /// <summary>
    /// Unlike the other data views here, a missing id gives an empty label rather than the id as
    /// text; for example, an approver id 15 not in EmployeesLabels shows blank.
    /// </summary>
    private static string Label(Dictionary<long, string> labels, long id) => labels.GetValueOrDefault(id, string.Empty);
}
