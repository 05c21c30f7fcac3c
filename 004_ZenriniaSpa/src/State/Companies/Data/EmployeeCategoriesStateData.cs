/*
 * Holds a company's employee categories keyed by id. It also builds a flat lookup of
 * EmployeeCategoryData from them once, at construction. Both dictionaries are exposed by
 * reference, so later edits to the category dictionary are not reflected in the flat list.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Data.Companies;

namespace Zenrinia.Spa.State.Companies.Data;

public record EmployeeCategoriesStateData
{
    private readonly Dictionary<long, EmployeeCategory2> _employeeCategories;
    private readonly Dictionary<long, EmployeeCategoryData> _employeeCategoriesFlatList;
    private readonly long _idCompany;

    public EmployeeCategoriesStateData(long idCompany, Dictionary<long, EmployeeCategory2> employeeCategories)
    {
        _idCompany = idCompany;
        _employeeCategories = employeeCategories;
        // A null category dictionary leaves the flat list null. ToDictionary throws if two
        // flattened entries share an Id.
        if (employeeCategories != null)
        {
            _employeeCategoriesFlatList = EmployeeCategoryData.CreateCollection(employeeCategories.Values)
                .ToDictionary(o => o.Id);
        }
    }

    public long IdCompany => _idCompany;
    public Dictionary<long, EmployeeCategory2> EmployeeCategories => _employeeCategories;
    public Dictionary<long, EmployeeCategoryData> EmployeeCategoriesFlatList => _employeeCategoriesFlatList;
}
