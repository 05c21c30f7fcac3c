using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row of an employee request: the request's own fields, copied from it, and the level of
/// the employee who made it (0 when the employee is not known).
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

    public long IdEmployeeLevel { get; set; }
}
