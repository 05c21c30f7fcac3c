namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row type of the result totals. Its rows are built as field-name to value maps (one
/// "BV{id}"/"CV{id}" field per voice), so the type itself carries only the employees' labels.
/// </summary>
public class ResultTotalsDataView
{
    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();
}
