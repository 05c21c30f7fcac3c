/*
 * Records an employee snapshot, using EmployeeBase fields, along with when it changed and which
 * user changed it. ToPeriod reduces it to the employment period.
 */
using Gallerio.Zenrinia.Dto.Company;
using System;

namespace Gallerio.Zenrinia.DomainModel.Companies
{
    public class EmployeeHistory2 : EmployeeBase
    {
        public long IdEmployee { get; set; }
        public Employee2 Employee { get; set; }
        public DateTime ChangedDateTime { get; set; }
        public long ChangedByIdUser { get; set; }

        public EmployeePeriodDTO ToPeriod()
        {
            // Only the id and the hiring and dismissal dates are carried over.
            return new EmployeePeriodDTO(this.IdEmployee, this.HiringDate, this.DismissalDate);
        }
    }
}
