using Gallerio.Zenrinia.Data.HR;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Rpc.HR.Data;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.HR;

/// <summary>
/// Grid row of the health checks query: one health check of one employee, copied from the search
/// result, with the employee's category beside it.
/// </summary>
public class EmployeeHealthCheckInfoDataView : EmployeeHealthCheckInfoData
{
    public EmployeeHealthCheckInfoDataView()
    {
    }

    public EmployeeHealthCheckInfoDataView(EmployeeHealthCheckInfoData healthCheck, Employee2 employee)
    {
        UtilReflection.ShallowCopy(healthCheck, this);

        IdEmployeeCategory = employee.IdEmployeeCategory;
    }

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeeCategoriesLabels { get; set; } = new();

    public long IdEmployeeCategory { get; set; }

    [LabelFor(nameof(IdEmployee))]
    public string EmployeeLabel => EmployeesLabels.GetValueOrDefault(IdEmployee, IdEmployee.ToString());

    [LabelFor(nameof(IdEmployeeCategory))]
    public string EmployeeCategoryLabel => EmployeeCategoriesLabels.GetValueOrDefault(IdEmployeeCategory, IdEmployeeCategory.ToString());
}
