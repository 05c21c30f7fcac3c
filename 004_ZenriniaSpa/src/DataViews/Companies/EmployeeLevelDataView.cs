using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.DataViews.Companies;

/// <summary>
/// Grid row of an employee level: the entity's own fields, copied from it.
/// </summary>
public class EmployeeLevelDataView : EmployeeLevel2
{
    public EmployeeLevelDataView()
    {
    }

    public EmployeeLevelDataView(EmployeeLevel2 entity)
    {
        entity.CopyTo(this);
    }
}
