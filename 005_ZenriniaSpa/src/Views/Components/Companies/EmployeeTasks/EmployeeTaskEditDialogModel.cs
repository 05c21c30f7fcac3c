/*
 * Holds the state of the employee-task edit dialog: the task being edited, the option lists and
 * current selections for work risks and protection devices, and the one-column layouts of the two
 * grids that show them. The wrapped task is fixed at construction and exposed read-only.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Gallerio.Zenrinia.Data;
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeTasks
{
    public class EmployeeTaskEditDialogModel
    {
        private readonly EmployeeTask2 _employeeTask;

        public EmployeeTask2 EmployeeTask => _employeeTask;

        /// <summary>
        /// An Id of 0 marks a task that is not yet saved, and any non-zero Id marks an existing
        /// one.
        /// </summary>
        public bool IsNewEntity => _employeeTask.Id == 0;        

        /// <summary>
        /// These lists start empty rather than null, so enumerating them before they are filled
        /// yields no items.
        /// </summary>
        public IEnumerable<LongValueLabel> WorkRisks = Enumerable.Empty<LongValueLabel>();

        public IEnumerable<LongValueLabel> ProtectionDevices = Enumerable.Empty<LongValueLabel>();

        public IEnumerable<LongValueLabel> SelectedWorkRisks { get; set; } = Enumerable.Empty<LongValueLabel>();
        
        public IEnumerable<LongValueLabel> SelectedProtectionDevices { get; set; } = Enumerable.Empty<LongValueLabel>();

        public long? IdSelectedWorkRisk { get; set; }
        public long? IdSelectedProtectionDevice { get; set; }


        public IEnumerable<AsSimpleColumn> ProtectionDevicesGridColumns = new[]
        {
            new AsSimpleColumn(DataStrings.ProtectionDevice),
        };

        public IEnumerable<AsSimpleColumn> WorkRisksGridColumns = new[]
        {
            new AsSimpleColumn(DataStrings.WorkRisk),
        };

        public EmployeeTaskEditDialogModel()
        {
            _employeeTask = new EmployeeTask2();
        }
        public EmployeeTaskEditDialogModel(EmployeeTask2 employeeTask)
        {
            _employeeTask = employeeTask;
        }
    }
}
