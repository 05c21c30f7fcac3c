using Gallerio.Zenrinia.Data.Jobs;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.DataViews.JobsAndExpenses;

/// <summary>
/// Grid row of the expense totals: one expense entry, copied from the search result.
/// </summary>
public class ExpenseTotalEntryDataView : ExpenseEntryInfoData
{
    public ExpenseTotalEntryDataView()
    {
    }

    public ExpenseTotalEntryDataView(ExpenseEntryInfoData entry)
    {
        UtilReflection.ShallowCopy(entry, this);
    }

    public static Dictionary<long, string> ExpenseCausalLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();

    public static Dictionary<long, string> CustomersLabels { get; set; } = new();

    public static Dictionary<long, string> UserLabels { get; set; } = new();
}
