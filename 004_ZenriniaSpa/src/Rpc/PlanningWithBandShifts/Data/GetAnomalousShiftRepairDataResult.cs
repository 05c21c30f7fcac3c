using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Dto.PlanningWithBandShifts;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Rpc.PlanningWithBandShifts.Data;

/// <summary>
/// What repairing the anomalous band shifts of a period needs: the anomalous shifts, the weeks of
/// the period, and per employee the candidates, planned and contractual minutes and distances.
/// The dictionaries are created empty and filled by the caller.
/// </summary>
public class GetAnomalousShiftRepairDataResult
{
    public PlannedBandShift2[] Anomalies { get; set; } = Array.Empty<PlannedBandShift2>();

    public DateTimeRange[] Weeks { get; set; } = Array.Empty<DateTimeRange>();

    public Dictionary<long, int> DistanceMetersByIdPlanningUnit { get; } = new();

    public long[] IdCompatibleEmployees { get; set; } = Array.Empty<long>();

    /// <summary>
    /// Candidate employees per anomalous planned band shift id.
    /// </summary>
    public Dictionary<long, List<long>> IdEmployeesForAnomaly { get; } = new();

    public long[] IdEmployeesSorted { get; set; } = Array.Empty<long>();

    public Dictionary<DateTime, IEnumerable<EmployeeWithShiftDto>> PreviousDaysPlannedIdEmployees { get; } = new();

    /// <summary>
    /// Per employee id, the planned minutes of each week in Weeks.
    /// </summary>
    public Dictionary<long, List<int>> PlannedWeekHoursAsMinutes { get; } = new();

    public Dictionary<long, int> TimeDifferenceOnRequired { get; } = new();

    public Dictionary<long, int> MonthContractualMinutesByIdEmployee { get; } = new();
}
