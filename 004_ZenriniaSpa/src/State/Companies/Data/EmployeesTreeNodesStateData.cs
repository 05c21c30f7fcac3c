/*
 * Holds employee tree nodes for a whole company and per employee id. The parameterless constructor
 * gives an empty node array and an empty read-only dictionary.
 */
using System.Collections.ObjectModel;
using Gallerio.Zenrinia.Data.Companies;

namespace Zenrinia.Spa.State.Companies.Data;

public record EmployeesTreeNodesStateData
{
    private readonly IEnumerable<EmployeesTreeNodeData> _nodesForCompany;
    private readonly ReadOnlyDictionary<long, IEnumerable<EmployeesTreeNodeData>> _nodesByIdEmployee;

    public EmployeesTreeNodesStateData()
    {
        _nodesByIdEmployee = new ReadOnlyDictionary<long, IEnumerable<EmployeesTreeNodeData>>(
            new Dictionary<long, IEnumerable<EmployeesTreeNodeData>>());
        _nodesForCompany = Array.Empty<EmployeesTreeNodeData>();
    }

    public EmployeesTreeNodesStateData(
        IEnumerable<EmployeesTreeNodeData> nodesPerCompany,
        Dictionary<long, IEnumerable<EmployeesTreeNodeData>> nodesPerIdEmployee)
    {
        // ToArray takes a snapshot of the sequence. A null sequence leaves GetNodes returning
        // null.
        _nodesForCompany = nodesPerCompany?.ToArray();
        // ReadOnlyDictionary wraps the source without copying, so later changes to
        // nodesPerIdEmployee still show here. A null source throws ArgumentNullException.
        _nodesByIdEmployee = new ReadOnlyDictionary<long, IEnumerable<EmployeesTreeNodeData>>(nodesPerIdEmployee);
    }

    /// <summary>
    /// An employee whose key maps to an empty sequence still counts as loaded. This separates "not
    /// loaded yet" from "has no nodes".
    /// </summary>
    public bool NodesForEmployeesLoaded(long idEmployee)
    {
        return _nodesByIdEmployee.ContainsKey(idEmployee);
    }

    public IEnumerable<EmployeesTreeNodeData>? GetNodesForEmployee(long idEmployee)
    {
        return _nodesByIdEmployee.TryGetValue(idEmployee, out var value)
            ? value
            : default(IEnumerable<EmployeesTreeNodeData>);
    }

    public ReadOnlyDictionary<long, IEnumerable<EmployeesTreeNodeData>> GetEmployeesNodesDictionary()
    {
        return _nodesByIdEmployee;
    }

    public IEnumerable<EmployeesTreeNodeData>? GetNodes()
    {
        return _nodesForCompany;
    }
}
