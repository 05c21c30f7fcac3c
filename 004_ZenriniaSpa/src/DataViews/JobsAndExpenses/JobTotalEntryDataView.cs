using Gallerio.Zenrinia.Data.Jobs;
using Zenrinia.Commons.Util;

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

    public long IdJobLevel1 { get; set; }

    public long IdJobLevel2 { get; set; }
}
