using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.DataViews.Companies;

/// <summary>
/// Grid row of an employee task: the entity's own fields, copied from it.
/// </summary>
public class EmployeeTaskDataView : EmployeeTask2
{
    public EmployeeTaskDataView()
    {
    }

    public EmployeeTaskDataView(EmployeeTask2 entity)
    {
        entity.CopyTo(this);
    }
}
