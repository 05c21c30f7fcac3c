using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.DataViews.Companies;

/// <summary>
/// Grid row of an employee: the entity's own fields, copied from it.
/// </summary>
public class EmployeeDataView : Employee2
{
    public EmployeeDataView()
    {
    }

    public EmployeeDataView(Employee2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> AccessProfilesLabels { get; set; } = new();

    public static Dictionary<long, string> ContractTypeLabels { get; set; } = new();

    public static Dictionary<long, string> CostCenterLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeeCategoryLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeeCompetenceLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeeLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeeLevelLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeeTaskLabels { get; set; } = new();

    public static Dictionary<long, string> JobsLabels { get; set; } = new();

    public static Dictionary<long, string> QualificationLabels { get; set; } = new();

    public static Dictionary<long, string> RecalculationProfilesLabels { get; set; } = new();

    public static Dictionary<long, string> ReclassificationSchemasLabels { get; set; } = new();

    public static Dictionary<long, string> TimeProfileLabels { get; set; } = new();

    public static Dictionary<long, string> TmcAccessProfilesLabels { get; set; } = new();
}
