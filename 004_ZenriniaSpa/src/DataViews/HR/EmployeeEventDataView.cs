using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.HR;

/// <summary>
/// Grid row of an employee event: the entity's own fields, copied from it.
/// </summary>
public class EmployeeEventDataView : EmployeeEvent2
{
    public EmployeeEventDataView()
    {
    }

    public EmployeeEventDataView(EmployeeEvent2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> EmployeeEventsCategoryLabels { get; set; } = new();

    [LabelFor(nameof(IdEmployeeEventsCategory))]
    public string EmployeeEventsCategoryLabel => EmployeeEventsCategoryLabels.GetValueOrDefault(IdEmployeeEventsCategory, IdEmployeeEventsCategory.ToString());
}
