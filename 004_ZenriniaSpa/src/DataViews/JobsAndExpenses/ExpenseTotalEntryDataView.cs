/*
 * Shows one expense entry as a grid row of expense totals: the search result's values are copied
 * by reflection, and label properties turn the employee, customer, expense causal and user ids
 * into text through four static tables, with the approval state through GetEnumLabel.
 */
using Gallerio.Zenrinia.Data.Jobs;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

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
        // Copies the entry's values onto this view through UtilReflection.ShallowCopy, so the
        // label properties below read the entry's ids.
        UtilReflection.ShallowCopy(entry, this);
    }

    public static Dictionary<long, string> ExpenseCausalLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();

    public static Dictionary<long, string> CustomersLabels { get; set; } = new();

    /// <summary>
    /// One UserLabels table serves both the creating and the updating user.
    /// </summary>
    public static Dictionary<long, string> UserLabels { get; set; } = new();

    [LabelFor(nameof(IdEmployee))]
    public string EmployeeLabel => EmployeesLabels.GetValueOrDefault(IdEmployee, IdEmployee.ToString());

    [LabelFor(nameof(IdCustomer))]
    public string CustomerLabel => CustomersLabels.GetValueOrDefault(IdCustomer, IdCustomer.ToString());

    [LabelFor(nameof(IdExpenseCausal))]
    public string ExpenseCausalLabel => ExpenseCausalLabels.GetValueOrDefault(IdExpenseCausal, IdExpenseCausal.ToString());

    /// <summary>
    /// A null user id looks up key 0 and, with no entry there, shows empty text.
    /// </summary>
    [LabelFor(nameof(IdUserCreated))]
    public string UserCreatedLabel => UserLabels.GetValueOrDefault(IdUserCreated ?? 0, IdUserCreated.ToString());

    [LabelFor(nameof(IdUserUpdated))]
    public string UserUpdatedLabel => UserLabels.GetValueOrDefault(IdUserUpdated ?? 0, IdUserUpdated.ToString());

    [LabelFor(nameof(ApprovalState))]
    public string ApprovalStateLabel => ApprovalState.GetEnumLabel();
}
