/*
 * Carries the two print options chosen in the export dialog.
 */
namespace Zenrinia.Spa.Views.Components.Companies.EmployeesHierarchy.Export
{
    public class EmployeesHierarchyExportDialogModel
    {
        public bool PrintIdEmployee { get; set; }
        public bool PrintEmployeeRegistrationNumber { get; set; }
    }
}
