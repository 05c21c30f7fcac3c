/*
 * Wraps one EmployeeLevel2 for the edit form and keeps the caller's instance, not a copy;
 * IsNewEntity is true only when Id is 0.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeLevels
{
    public class EmployeeLevelEditDialogModel
    {
        private readonly EmployeeLevel2 _employeeLevel;

        public EmployeeLevelEditDialogModel()
        {
            _employeeLevel = new EmployeeLevel2();
        }

        public EmployeeLevelEditDialogModel(EmployeeLevel2 employeeLevel)
        {
            _employeeLevel = employeeLevel;
        }

        public EmployeeLevel2 EmployeeLevel => _employeeLevel;
        public bool IsNewEntity => _employeeLevel.Id == 0;
    }
}
