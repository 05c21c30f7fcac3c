using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Data.Stats.WorkedDays;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Stats;

/// <summary>
/// Grid row of the worked-days statistic: one employee's worked and absence days, with the employee's name and category beside it.
/// </summary>
public class WorkedDaysEmployeeDataView : WorkedDaysEmployeeData
{
    public WorkedDaysEmployeeDataView()
    {
    }

    public WorkedDaysEmployeeDataView(Employee2 employee, WorkedDaysEmployeeData data)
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
