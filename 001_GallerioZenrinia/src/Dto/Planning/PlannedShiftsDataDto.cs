/*
 * Holds planned shifts, external shifts and absence proofs; each array starts empty, so it is null
 * only if a caller assigns null.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Planning;

namespace Gallerio.Zenrinia.Dto.Planning
{
    public class PlannedShiftsDataDto
    {
        public PlannedShift2[] Shifts { get; set; } = System.Array.Empty<PlannedShift2>();
        public PlannedShift2[] ExternalShifts { get; set; } = System.Array.Empty<PlannedShift2>();
        public AbsenceProof2[] AbsenceProofs { get; set; } = System.Array.Empty<AbsenceProof2>();
    }
}
