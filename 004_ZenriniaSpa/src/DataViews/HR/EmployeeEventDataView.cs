using Gallerio.Zenrinia.DomainModel.HR;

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
}
