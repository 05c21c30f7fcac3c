using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Companies;

/// <summary>
/// Grid row of an employee's history entry: the entry's own fields, copied from it.
/// </summary>
public class EmployeeHistoryDataView : EmployeeHistory2
{
    public EmployeeHistoryDataView()
    {
    }

    public EmployeeHistoryDataView(EmployeeHistory2 entity)
    {
        UtilReflection.ShallowCopy(entity, this);
    }

    public static Dictionary<long, string> UsersLabels { get; set; } = new();

    [LabelFor(nameof(ChangedByIdUser))]
    public string ChangedByUserLabel => UsersLabels.GetValueOrDefault(ChangedByIdUser, ChangedByIdUser.ToString());
}
