using Gallerio.Zenrinia.Data.Stats.Results;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Stats;

/// <summary>
/// Grid row of the results statistic: one employee's result of one base voice on one day, with
/// the employee's name and category beside it. The time is shown in the format chosen for the
/// search.
/// </summary>
public class ResultDataView : ResultData
{
    public ResultDataView()
    {
    }

    public ResultDataView(Employee2 employee, ResultData data, TimeFormat timeFormat)
    {
        UtilReflection.ShallowCopy(data, this);

        EmployeeName = employee.GetLastFirstName();
        IdEmployeeCategory = employee.IdEmployeeCategory;
        TimeMinutes = MinutesFormat.Format(data.TimeMinutes, timeFormat);
    }

    public static Dictionary<long, string> BaseVoicesLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeeCategoriesLabels { get; set; } = new();

    public string EmployeeName { get; set; } = string.Empty;

    public long IdEmployeeCategory { get; set; }

    [LabelFor(nameof(IdBaseVoice))]
    public string BaseVoiceLabel => BaseVoicesLabels.GetValueOrDefault(IdBaseVoice, IdBaseVoice.ToString());

    [LabelFor(nameof(IdEmployeeCategory))]
    public string EmployeeCategoryLabel => EmployeeCategoriesLabels.GetValueOrDefault(IdEmployeeCategory, IdEmployeeCategory.ToString());
}
