/*
 * Holds the per-load state of the hierarchy view: the employee rows, the last clicked row and the
 * CuttedRows list, which is cleared rather than replaced.
 */
using System.Collections.Generic;
using Zenrinia.Spa.DataViews.Companies;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeesHierarchy
{
    public class EmployeesHierarchyComponentData : IEmployeesHierarchyComponentData
    {
        public EmployeeHierarchyDataView LastClickedRow { get; set; }
        public List<EmployeeHierarchyDataView> EmployeesItems { get; set; } = new();
        public List<EmployeeHierarchyDataView> CuttedRows { get; } = new();
    }
}
