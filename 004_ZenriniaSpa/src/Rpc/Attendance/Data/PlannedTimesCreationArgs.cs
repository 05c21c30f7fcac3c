using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Model.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// Planned times to generate from one template, on the given dates, for the listed employees and
/// employee categories (or for all the company's employees).
/// </summary>
public class PlannedTimesCreationArgs
{
    public PlannedTimesCreationArgs(PlannedTime2 template)
    {
        Template = template;
    }

    public PlannedTime2 Template { get; }

    public PlannedTimeAssignMode AssignMode { get; set; }

    public IEnumerable<DateTime> Dates { get; set; } = Array.Empty<DateTime>();

    public long IdCompany { get; set; }

    public IEnumerable<long> IdEmployeeCategories { get; set; } = Array.Empty<long>();

    public IEnumerable<long> IdEmployees { get; set; } = Array.Empty<long>();

    public bool IncludeAllEmployees { get; set; }

    public bool RecomputeChangedDays { get; set; }
}
