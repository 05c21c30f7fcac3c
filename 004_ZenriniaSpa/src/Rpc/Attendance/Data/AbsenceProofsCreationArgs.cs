using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// Absence proofs to create from one template, on the given dates, for the listed employees and
/// employee categories (or for all the company's employees).
/// </summary>
public class AbsenceProofsCreationArgs
{
    public AbsenceProof2 AbsenceProofTemplate { get; set; }

    public AbsenceProofAssignMode AssignMode { get; set; }

    public IEnumerable<DateTime> Dates { get; set; } = Array.Empty<DateTime>();

    public long IdCompany { get; set; }

    public IEnumerable<long> IdEmployeeCategories { get; set; } = Array.Empty<long>();

    public IEnumerable<long> IdEmployees { get; set; } = Array.Empty<long>();

    public bool IncludeAllEmployees { get; set; }

    public bool ComputeChangedDays { get; set; }

    public string ParentalLeaveRef { get; set; } = string.Empty;
}
