using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.DataViews.Companies;

/// <summary>
/// Grid row of an employee family member: the entity's own fields, copied from it.
/// </summary>
public class EmployeeFamilyMemberDataView : EmployeeFamilyMember2
{
    public EmployeeFamilyMemberDataView()
    {
    }

    public EmployeeFamilyMemberDataView(EmployeeFamilyMember2 entity)
    {
        entity.CopyTo(this);
    }
}
