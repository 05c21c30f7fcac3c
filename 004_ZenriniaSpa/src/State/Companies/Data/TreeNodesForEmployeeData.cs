/*
 * Pairs an employee id with that employee's tree nodes. Both stay settable, and the node sequence
 * is stored as given.
 */
using Gallerio.Zenrinia.Data.Companies;

namespace Zenrinia.Spa.State.Companies.Data;

public class TreeNodesForEmployeeData
{
    public TreeNodesForEmployeeData(long idEmployee, IEnumerable<EmployeesTreeNodeData> nodes)
    {
        IdEmployee = idEmployee;
        Nodes = nodes;
    }

    public long IdEmployee { get; set; }
    public IEnumerable<EmployeesTreeNodeData> Nodes { get; set; }
}
