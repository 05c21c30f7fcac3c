/*
 * Maps a responsible employee's id to that employee's subordinates, keyed by subordinate id.
 * Adding builds a new instance with copied inner dictionaries and leaves the current one
 * unchanged. SubordinateEmployeesStateData wraps the current collection.
 */
using System.Collections.ObjectModel;
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.State.Companies.Data;

public record SubordinateEmployeesCollection
{
    private readonly Dictionary<long, Dictionary<long, Employee2>> _dictionary = new();

    public SubordinateEmployeesCollection()
    {
    }

    /// <summary>
    /// The source dictionary is stored without copying.
    /// </summary>
    public SubordinateEmployeesCollection(Dictionary<long, Dictionary<long, Employee2>> source)
    {
        _dictionary = source;
    }

    public SubordinateEmployeesCollection AddInNewInstance(
        long idEmployee,
        Dictionary<long, Employee2> employees)
    {
        var newDictionary = new Dictionary<long, Dictionary<long, Employee2>>();
        foreach (var kvp in _dictionary)
        {
            var add = new Dictionary<long, Employee2>(kvp.Value);
            newDictionary.Add(kvp.Key, add);
        }

        // Overwrites any existing entry for idEmployee. The passed dictionary is stored by
        // reference, unlike the copied ones.
        newDictionary[idEmployee] = employees;

        return new SubordinateEmployeesCollection(newDictionary);
    }

    public bool TryGetSubordinates(
        long idEmployeeResponsible,
        out ReadOnlyDictionary<long, Employee2>? result)
    {
        result = null;
        if (_dictionary.ContainsKey(idEmployeeResponsible))
        {
            // A read-only view over the stored inner dictionary, not a copy.
            result = new ReadOnlyDictionary<long, Employee2>(_dictionary[idEmployeeResponsible]);
            return true;
        }

        return false;
    }

    public bool TryGetSubordinate(
        long idEmployeeResponsible,
        long idEmployeeSubordinate,
        out Employee2? employee)
    {
        employee = null;
        // True only when the responsible employee is present and the subordinate id is found in
        // that employee's dictionary.
        if (TryGetSubordinates(idEmployeeResponsible, out var subordinates)
            && subordinates?.TryGetValue(idEmployeeSubordinate, out employee) == true)
        {
            return true;
        }

        return false;
    }

    public bool ContainsIdEmployeeKey(long idEmployee)
    {
        return _dictionary.ContainsKey(idEmployee);
    }
}

public class SubordinateEmployeesStateData
{
    public SubordinateEmployeesStateData(SubordinateEmployeesCollection subordinateEmployeesCollection)
    {
        // A null argument leaves SubordinateEmployees null.
        if (subordinateEmployeesCollection != null)
        {
            SubordinateEmployees = subordinateEmployeesCollection;
        }
    }

    public SubordinateEmployeesCollection SubordinateEmployees { get; }
}
