/*
 * Wraps an employee protection-device entity for a grid row. IdProtectionDevice shows a stored 0
 * as null and writes null back as 0, changing the wrapped entity directly.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Model.HR.Dialogs.Data
{
    public class EmployeeProtectionDeviceRow
    {
        public EmployeeProtectionDeviceRow(EmployeeProtectionDevice2 employeeProtectionDevice)
        {
            EmployeeProtectionDevice = employeeProtectionDevice;
        }

        public EmployeeProtectionDevice2 EmployeeProtectionDevice { get; init; }

        public long? IdProtectionDevice { get => UtilNumber.NullIfZero(EmployeeProtectionDevice.IdProtectionDevice);
            set => EmployeeProtectionDevice.IdProtectionDevice = UtilNumber.ZeroIfNull(value); }
    }
}
