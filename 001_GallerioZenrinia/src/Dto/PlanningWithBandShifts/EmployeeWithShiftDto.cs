/*
 * Pairs an employee id with a shift band id; both are set by the only constructor and stay
 * writable.
 */
using Gallerio.Zenrinia.DomainModel.Planning;

namespace Gallerio.Zenrinia.Dto.PlanningWithBandShifts
{
    public class EmployeeWithShiftDto
    {
        public EmployeeWithShiftDto(long idEmployee, long idShiftBand)
        {
            IdEmployee = idEmployee;
            IdShiftBand = idShiftBand;
        }

        public long IdEmployee { get; set; }
        public long IdShiftBand { get; set; }
    }
}
