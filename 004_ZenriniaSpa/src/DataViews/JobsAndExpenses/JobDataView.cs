using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.DataViews.JobsAndExpenses;

/// <summary>
/// Grid row of a job: the entity's own fields, copied from it.
/// </summary>
public class JobDataView : Job2
{
    public JobDataView()
    {
    }

    public JobDataView(Job2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> CustomersLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();

    public static Dictionary<long, string> JobAreasLabels { get; set; } = new();

    public static Dictionary<long, string> JobTypesLabels { get; set; } = new();
}
