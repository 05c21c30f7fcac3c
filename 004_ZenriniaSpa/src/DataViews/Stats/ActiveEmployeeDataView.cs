using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Data.Stats.ActiveEmployees;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Stats;

/// <summary>
/// Grid row of the active-employees statistic: one employee's count of active days in each month of the year, with the employee's name and category beside it.
/// </summary>
public class ActiveEmployeeDataView : ActiveEmployeeData
{
    public ActiveEmployeeDataView()
    {
    }

    public ActiveEmployeeDataView(Employee2 employee, ActiveEmployeeData data)
    {
        UtilReflection.ShallowCopy(data, this);

        EmployeeName = employee.GetLastFirstName();
        IdEmployeeCategory = employee.IdEmployeeCategory;
    }

    public static Dictionary<long, string> EmployeeCategoriesLabels { get; set; } = new();

    public string EmployeeName { get; set; } = string.Empty;

    public long IdEmployeeCategory { get; set; }

    [LabelFor(nameof(IdEmployeeCategory))]
    public string EmployeeCategoryLabel => EmployeeCategoriesLabels.GetValueOrDefault(IdEmployeeCategory, IdEmployeeCategory.ToString());
}
