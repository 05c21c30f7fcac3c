/*
 * Adds display labels to a job's grid row for its customer, secondary customer, responsible, area
 * and type ids. The labels come from static dictionaries shared by every row, so these must be
 * filled before the grid reads the label properties; an id missing from its dictionary shows as
 * its number.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.Util.Model;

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

    /// <summary>
    /// Serves both the customer and the secondary customer label.
    /// </summary>
    public static Dictionary<long, string> CustomersLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();

    public static Dictionary<long, string> JobAreasLabels { get; set; } = new();

    public static Dictionary<long, string> JobTypesLabels { get; set; } = new();

    /// <summary>
    /// A null id is looked up as key 0, and when that key is absent the fallback is the null id's
    /// ToString, an empty string; a non-null IdCustomer of 7 missing from the dictionary shows "7".
    /// </summary>
    [LabelFor(nameof(IdCustomer))]
    public string CustomerLabel => CustomersLabels.GetValueOrDefault(IdCustomer ?? 0, IdCustomer.ToString());

    [LabelFor(nameof(IdSecondaryCustomer))]
    public string SecondaryCustomerLabel => CustomersLabels.GetValueOrDefault(IdSecondaryCustomer ?? 0, IdSecondaryCustomer.ToString());

    [LabelFor(nameof(IdJobResponsible))]
    public string JobResponsibleLabel => EmployeesLabels.GetValueOrDefault(IdJobResponsible ?? 0, IdJobResponsible.ToString());

    [LabelFor(nameof(IdJobArea))]
    public string JobAreaLabel => JobAreasLabels.GetValueOrDefault(IdJobArea ?? 0, IdJobArea.ToString());

    [LabelFor(nameof(IdJobType))]
    public string JobTypeLabel => JobTypesLabels.GetValueOrDefault(IdJobType ?? 0, IdJobType.ToString());
}
