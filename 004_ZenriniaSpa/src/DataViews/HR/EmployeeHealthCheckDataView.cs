using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.DataViews.HR;

/// <summary>
/// Grid row of an employee health check: the entity's own fields, copied from it.
/// </summary>
public class EmployeeHealthCheckDataView : EmployeeHealthCheck2
{
    public EmployeeHealthCheckDataView()
    {
    }

    public EmployeeHealthCheckDataView(EmployeeHealthCheck2 entity)
    {
        entity.CopyTo(this);
    }
}
