using System;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

namespace Zenrinia.Spa.Rpc.PlanningWithBandShifts.Data;

/// <summary>
/// The band shifts planned in a planning unit, the band shifts the same employees have in other
/// units, and the employees' absence proofs of the period.
/// </summary>
public class GetPlannedBandShiftsResult
{
    public PlannedBandShift2[] PlannedBandShifts { get; set; } = Array.Empty<PlannedBandShift2>();

    public PlannedBandShift2[] PlannedExternalBandShifts { get; set; } = Array.Empty<PlannedBandShift2>();

    public AbsenceProof2[] AbsenceProofs { get; set; } = Array.Empty<AbsenceProof2>();
}
