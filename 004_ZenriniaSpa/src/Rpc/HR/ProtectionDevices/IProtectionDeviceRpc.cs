/*
 * Declares operations for protection device definitions, kept per companies group, and for the
 * devices assigned to one employee.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.HR.ProtectionDevices;

public interface IProtectionDeviceRpc
{
    Task<IEnumerable<EmployeeProtectionDevice2>> GetEmployeeProtectionDevicesAsync(long idEmployee);
    Task<IEnumerable<ProtectionDevice2>> GetProtectionDevicesAsync(long idCompaniesGroup);
    Task<ProtectionDevice2> GetProtectionDeviceAsync(long id);
    Task DeleteProtectionDeviceAsync(long id);
    /// <summary>
    /// An employee's assignments are saved as one set for that employee and the call returns
    /// nothing, while device definitions are saved one at a time and returned.
    /// </summary>
    Task SaveEmployeeProtectionDevicesAsync(long idEmployee, IEnumerable<EmployeeProtectionDevice2> employeeProtectionDevices);
    Task<ProtectionDevice2> SaveProtectionDeviceAsync(ProtectionDevice2 protectionDevice);
}
