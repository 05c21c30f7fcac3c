using Gallerio.Zenrinia.Data.Attendance;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row of a working-day anomaly: the anomaly's own fields, copied from it, and the labels the grid shows in
/// place of the employee id, the anomaly type and the level.
/// </summary>
public class WorkingDayAnomalyDataView : WorkingDayAnomalyData
{
    public WorkingDayAnomalyDataView()
    {
    }

    public WorkingDayAnomalyDataView(WorkingDayAnomalyData data)
    {
        UtilReflection.ShallowCopy(data, this);
    }

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();

    [LabelFor(nameof(IdEmployee))]
    public string EmployeeLabel => EmployeesLabels.GetValueOrDefault(IdEmployee, IdEmployee.ToString());

    [LabelFor(nameof(AnomalyType))]
    public string AnomalyTypeLabel => AnomalyType.GetEnumLabel();

    [LabelFor(nameof(AnomalyLevel))]
    public string AnomalyLevelLabel => AnomalyLevel.GetEnumLabel();
}
