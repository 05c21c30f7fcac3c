using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Data.Companies;

/// <summary>
/// One employee category of the flat list kept beside the category hierarchy.
/// </summary>
public class EmployeeCategoryData
{
    public long Id { get; init; }

    public string Name { get; init; } = string.Empty;

    public static IEnumerable<EmployeeCategoryData> CreateCollection(IEnumerable<EmployeeCategory2> employeeCategories)
    {
        return employeeCategories.Select(o => new EmployeeCategoryData { Id = o.Id, Name = o.Name });
    }
}
