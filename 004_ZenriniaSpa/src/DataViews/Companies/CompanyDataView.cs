using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.DataViews.Companies;

/// <summary>
/// Grid row of a company: the entity's own fields, copied from it.
/// </summary>
public class CompanyDataView : Company2
{
    public CompanyDataView()
    {
    }

    public CompanyDataView(Company2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> CompaniesGroupLabels { get; set; } = new();
}
