using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.DataViews.Companies;

/// <summary>
/// Grid row of an employee competence: the entity's own fields, copied from it.
/// </summary>
public class EmployeeCompetenceDataView : EmployeeCompetence2
{
    public EmployeeCompetenceDataView()
    {
    }

    public EmployeeCompetenceDataView(EmployeeCompetence2 entity)
    {
        entity.CopyTo(this);
    }
}
