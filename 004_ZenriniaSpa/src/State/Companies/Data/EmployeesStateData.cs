/*
 * Pairs a company id with its employees keyed by id. It keeps the caller's dictionary reference
 * instead of a copy, so edits to it show through Employees.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.State.Companies.Data;

public record EmployeesStateData
{
    private readonly Dictionary<long, Employee2> _employees;
    private readonly long _idCompany;

    public EmployeesStateData(long idCompany, Dictionary<long, Employee2> employees)
    {
        _idCompany = idCompany;
        _employees = employees;
    }

    public long IdCompany => _idCompany;
    public Dictionary<long, Employee2> Employees => _employees;
}
