using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.DataViews.Companies;

/// <summary>
/// Grid row of a companies group: the entity's own fields, copied from it.
/// </summary>
public class CompaniesGroupDataView : CompaniesGroup2
{
    public CompaniesGroupDataView()
    {
    }

    public CompaniesGroupDataView(CompaniesGroup2 entity)
    {
        entity.CopyTo(this);
    }
}
