using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.DataViews.HR;

/// <summary>
/// Grid row of an employee events category: the entity's own fields, copied from it.
/// </summary>
public class EmployeeEventsCategoryDataView : EmployeeEventsCategory2
{
    public EmployeeEventsCategoryDataView()
    {
    }

    public EmployeeEventsCategoryDataView(EmployeeEventsCategory2 entity)
    {
        entity.CopyTo(this);
    }
}
