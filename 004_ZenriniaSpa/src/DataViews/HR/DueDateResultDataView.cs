using Gallerio.Zenrinia.Data.HR;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.DataViews.HR;

/// <summary>
/// Grid row of the due dates register: one due date and its state, copied from the search
/// result.
/// </summary>
public class DueDateResultDataView : DueDateWithState
{
    public DueDateResultDataView()
    {
    }

    public DueDateResultDataView(DueDateWithState dueDate)
    {
        UtilReflection.ShallowCopy(dueDate, this);
    }

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();

    public static Dictionary<long, string> DueDateTypeLabels { get; set; } = new();
}
