using System.Collections.Generic;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// Per employee id, one entry per day of the requested period, in date order; a day without
/// absence has IdVoice 0.
/// </summary>
public class GetAbsencePlanDataResult
{
    public Dictionary<long, IEnumerable<AbsenceInDayDto>> PerEmployeeAbsenceData { get; set; } = new();
}
