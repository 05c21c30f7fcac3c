using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row of a planned time: the entity's own fields, copied from it, and the employee's name the grid shows in
/// place of the id.
/// </summary>
public class PlannedTimeDataView : PlannedTime2
{
    public PlannedTimeDataView()
    {
    }

    public PlannedTimeDataView(PlannedTime2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();

    [LabelFor(nameof(IdEmployee))]
    public string EmployeeLabel => EmployeesLabels.GetValueOrDefault(IdEmployee, IdEmployee.ToString());
}
