using Gallerio.Zenrinia.Data.Attendance;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row of a working-day anomaly: the anomaly's own fields, copied from it.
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
}
