/*
 * Groups one employee's planned shifts, external shifts and absence proofs for a single date. The
 * arrays start empty, never null, until they are assigned.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Planning;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts;

public class EmployeeDayShifts
{
    public EmployeeDayShifts(long idEmployee, DateTime date)
    {
        IdEmployee = idEmployee;
        Date = date;
    }

    public long IdEmployee { get; }
    public DateTime Date { get; }
    public PlannedShift2[] PlannedShifts { get; set; } = Array.Empty<PlannedShift2>();
    public PlannedShift2[] ExternalShifts { get; set; } = Array.Empty<PlannedShift2>();
    public AbsenceProof2[] AbsenceProofs { get; set; } = Array.Empty<AbsenceProof2>();
}
