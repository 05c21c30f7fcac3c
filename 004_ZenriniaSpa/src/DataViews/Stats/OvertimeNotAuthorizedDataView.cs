using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Data.Stats.OvertimeNotAuthorized;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Stats;

/// <summary>
/// Grid row of the not-authorized overtime statistic: one employee's unauthorized overtime on one day, with the employee's name and category beside it.
/// </summary>
public class OvertimeNotAuthorizedDataView : OvertimeNotAuthorizedData
{
    public OvertimeNotAuthorizedDataView()
    {
    }

    public OvertimeNotAuthorizedDataView(Employee2 employee, OvertimeNotAuthorizedData data)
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
