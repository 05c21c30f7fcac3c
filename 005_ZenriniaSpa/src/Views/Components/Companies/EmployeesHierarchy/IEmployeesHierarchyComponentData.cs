/*
 * Contract for the employees hierarchy view: the rows, the last row clicked and the cut rows. The
 * cut list can be changed but not replaced.
 */
using System.Collections.Generic;
using Zenrinia.Spa.DataViews.Companies;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeesHierarchy;

/// <summary>
/// Data of the employees hierarchy component.
/// </summary>
public interface IEmployeesHierarchyComponentData
{
    EmployeeHierarchyDataView LastClickedRow { get; set; }

    List<EmployeeHierarchyDataView> EmployeesItems { get; set; }

    List<EmployeeHierarchyDataView> CuttedRows { get; }
}
