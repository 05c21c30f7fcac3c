using System;
using System.Collections.Generic;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// The main absence of an employee on one day; other absences of the same day are listed in
/// AdditionalAbsencesInfo.
/// </summary>
public class AbsenceInDayDto
{
    public long IdVoice { get; set; }

    public decimal Hours { get; set; }

    public bool IsApproved { get; set; }

    public DateTime FromTime { get; set; }

    public DateTime ToTime { get; set; }

    public string Remarks { get; set; } = string.Empty;

    public List<AbsenceInDayDto> AdditionalAbsencesInfo { get; set; } = new();
}
