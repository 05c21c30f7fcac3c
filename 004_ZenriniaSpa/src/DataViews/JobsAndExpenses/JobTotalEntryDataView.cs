/*
 * Shows one job entry as a grid row of job totals: the search result's values are copied by
 * reflection, and this class adds two job level ids that the constructor leaves at 0. Labels for
 * the employee, both levels, the customers, area and type come from static tables, and approval
 * state and actor from GetEnumLabel.
 */
using Gallerio.Zenrinia.Data.Jobs;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.JobsAndExpenses;

/// <summary>
/// Grid row of the job totals: one job entry, copied from the search result. The two job levels
/// (parent job and sub-job) are filled afterwards from the jobs, so that the grid can group by
/// them.
/// </summary>
public class JobTotalEntryDataView : JobEntryInfoData
{
    public JobTotalEntryDataView()
    {
    }

    public JobTotalEntryDataView(JobEntryInfoData entry)
    {
        UtilReflection.ShallowCopy(entry, this);
    }

    public static Dictionary<long, string> JobsLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();

    public static Dictionary<long, string> CustomersLabels { get; set; } = new();

    public static Dictionary<long, string> JobAreasLabels { get; set; } = new();

    public static Dictionary<long, string> JobTypesLabels { get; set; } = new();

    /// <summary>
    /// Not set by either constructor; until a caller assigns it the value is 0, and the label looks
    /// up key 0, showing "0" when absent.
    /// </summary>
    public long IdJobLevel1 { get; set; }

    public long IdJobLevel2 { get; set; }

    [LabelFor(nameof(IdEmployee))]
    public string EmployeeLabel => EmployeesLabels.GetValueOrDefault(IdEmployee, IdEmployee.ToString());

    /// <summary>
    /// Both levels read JobsLabels, so the table must cover parent jobs and sub-jobs alike.
    /// </summary>
    [LabelFor(nameof(IdJobLevel1))]
    public string JobLevel1Label => JobsLabels.GetValueOrDefault(IdJobLevel1, IdJobLevel1.ToString());

    [LabelFor(nameof(IdJobLevel2))]
    public string JobLevel2Label => JobsLabels.GetValueOrDefault(IdJobLevel2, IdJobLevel2.ToString());

    [LabelFor(nameof(IdCustomer))]
    public string CustomerLabel => CustomersLabels.GetValueOrDefault(IdCustomer ?? 0, IdCustomer.ToString());

    /// <summary>
    /// Here the secondary customer id is nullable, so null falls back to key 0 and then to empty
    /// text.
    /// </summary>
    [LabelFor(nameof(IdSecondaryCustomer))]
    public string SecondaryCustomerLabel => CustomersLabels.GetValueOrDefault(IdSecondaryCustomer ?? 0, IdSecondaryCustomer.ToString());

    [LabelFor(nameof(IdJobArea))]
    public string JobAreaLabel => JobAreasLabels.GetValueOrDefault(IdJobArea ?? 0, IdJobArea.ToString());

    [LabelFor(nameof(IdJobType))]
    public string JobTypeLabel => JobTypesLabels.GetValueOrDefault(IdJobType ?? 0, IdJobType.ToString());

    [LabelFor(nameof(ApprovalState))]
    public string ApprovalStateLabel => ApprovalState.GetEnumLabel();

    [LabelFor(nameof(ApprovalActor))]
    public string ApprovalActorLabel => ApprovalActor.GetEnumLabel();
}
