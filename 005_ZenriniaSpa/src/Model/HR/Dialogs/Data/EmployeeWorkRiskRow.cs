/*
 * Wraps an employee work-risk entity for a grid row. IdWorkRisk shows a stored 0 as null and
 * writes null back as 0 on the wrapped entity.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Model.HR.Dialogs.Data
{
    public class EmployeeWorkRiskRow
    {
        public EmployeeWorkRiskRow(EmployeeWorkRisk2 employeeWorkRisk)
        {
            EmployeeWorkRisk = employeeWorkRisk;
        }

        public EmployeeWorkRisk2 EmployeeWorkRisk { get; init; }

        public long? IdWorkRisk { get => UtilNumber.NullIfZero(EmployeeWorkRisk.IdWorkRisk);
            set => EmployeeWorkRisk.IdWorkRisk = UtilNumber.ZeroIfNull(value); }
    }
}
