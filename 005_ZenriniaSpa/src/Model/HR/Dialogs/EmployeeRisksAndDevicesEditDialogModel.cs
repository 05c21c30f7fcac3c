/*
 * Backs a dialog that edits an employee's work risks, protection devices and remarks. The full
 * constructor turns both catalogs into value-label options. It wraps each assigned entity in a row
 * whose id setter writes to that entity, then sorts both row lists by the option label of their
 * ids. Every add, remove or sort replaces the row collection with a new array instead of changing
 * it in place.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.HR.Dialogs.Data;

namespace Zenrinia.Spa.Model.HR.Dialogs
{
    public class EmployeeRisksAndDevicesEditDialogModel
    {
        public string Remarks { get; set; } = string.Empty;

        public EmployeeRisksAndDevicesEditDialogModel()
        {
            Employee = new Employee2();
            WorkRisks = Enumerable.Empty<LongValueLabel>();
            ProtectionDevices = Enumerable.Empty<LongValueLabel>();
            EmployeeWorkRisks = Enumerable.Empty<EmployeeWorkRiskRow>();
            EmployeeProtectionDevices = Enumerable.Empty<EmployeeProtectionDeviceRow>();
        }

        public EmployeeRisksAndDevicesEditDialogModel(Employee2 employee, IEnumerable<WorkRisk2> workRisks,
            IEnumerable<ProtectionDevice2> protectionDevices, string remarks,
            IEnumerable<EmployeeWorkRisk2> employeeWorkRisks, IEnumerable<EmployeeProtectionDevice2> employeeProtectionDevices)
        {
            Employee = employee;
            WorkRisks = workRisks.ToValueLabels();
            ProtectionDevices = protectionDevices.ToValueLabels();
            Remarks = remarks;
            EmployeeWorkRisks = employeeWorkRisks.Select(o => new EmployeeWorkRiskRow(o)).ToArray();
            EmployeeProtectionDevices = employeeProtectionDevices.Select(o => new EmployeeProtectionDeviceRow(o)).ToArray();
            SortEmployeeProtectionDevices();
            SortEmployeeWorkRisks();
        }

        public Employee2 Employee { get; init; }
        public IEnumerable<EmployeeWorkRiskRow> EmployeeWorkRisks { get; set; }
        public IEnumerable<EmployeeProtectionDeviceRow> EmployeeProtectionDevices { get; set; }
        public IEnumerable<LongValueLabel> WorkRisks { get; init; }
        public IEnumerable<LongValueLabel> ProtectionDevices { get; init; }

        /// <summary>
        /// Returns the label whose Value matches the id. A null id or no match gives an empty
        /// string, so such rows sort first. SingleOrDefault throws if two options share the same
        /// Value.
        /// </summary>
        private string GetWorkRiskName(long? idWorkRisk)
        {
            if (!idWorkRisk.HasValue) return string.Empty;
            return WorkRisks.Where(o => o.Value == idWorkRisk).Select(o=>o.Label).SingleOrDefault() ?? string.Empty;
        }

        private string GetProtectionDeviceName(long? idProtectionDevice)
        {
            if (!idProtectionDevice.HasValue) return string.Empty;
            return ProtectionDevices.Where(o => o.Value == idProtectionDevice).Select(o => o.Label).SingleOrDefault() ?? string.Empty;
        }

        public void SortEmployeeWorkRisks()
        {
            // OrderBy is stable, so rows with equal labels keep their relative order.
            EmployeeWorkRisks = EmployeeWorkRisks.OrderBy(o => GetWorkRiskName(o.IdWorkRisk)).ToArray();
        }

        public void SortEmployeeProtectionDevices()
        {
            EmployeeProtectionDevices = EmployeeProtectionDevices.OrderBy(o => GetProtectionDeviceName(o.IdProtectionDevice)).ToArray();
        }

        /// <summary>
        /// List.Remove drops only the first element equal to entity; if none matches, the array is
        /// rebuilt unchanged.
        /// </summary>
        public void RemoveEmployeeWorkRisk(EmployeeWorkRiskRow entity)
        {
            var list = EmployeeWorkRisks.ToList();
            list.Remove(entity);
            EmployeeWorkRisks = list.ToArray();
        }

        public void RemoveEmployeeProtectionDevice(EmployeeProtectionDeviceRow entity)
        {
            var list = EmployeeProtectionDevices.ToList();
            list.Remove(entity);
            EmployeeProtectionDevices = list.ToArray();
        }

        /// <summary>
        /// Inserting at index 0 puts the new row at the top. It is not re-sorted, so it stays there
        /// until SortEmployeeWorkRisks runs.
        /// </summary>
        public void AddEmployeeWorkRisk(EmployeeWorkRiskRow row)
        {
            var list = EmployeeWorkRisks.ToList();
            list.Insert(0, row);
            EmployeeWorkRisks = list.ToArray();
        }

        public void AddEmployeeProtectionDevice(EmployeeProtectionDeviceRow row)
        {
            var list = EmployeeProtectionDevices.ToList();
            list.Insert(0, row);
            EmployeeProtectionDevices = list.ToArray();
        }
    }
}
