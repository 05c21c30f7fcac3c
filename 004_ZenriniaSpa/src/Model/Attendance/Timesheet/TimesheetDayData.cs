using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Model.Attendance;
using Zenrinia.Grpc.Services.Attendance.Timesheet;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;
using Zenrinia.Grpc.Shared.Extensions.Model.Jobs;
using Zenrinia.Spa.Rpc.Jobs.Data;

namespace Zenrinia.Spa.Model.Attendance.Timesheet;

/// <summary>
/// Timesheet data for one employee on one date.
/// </summary>
public class TimesheetDayData
{
    public DateTime Date { get; set; }
    public long IdEmployee { get; set; }

    public IEnumerable<Clocking2> ValidClockings { get; set; } = Enumerable.Empty<Clocking2> ();
    public IEnumerable<Clocking2> OtherClockings { get; set; } = Enumerable.Empty<Clocking2> ();

    public IEnumerable<CurrentResult2> Results { get; set; } = Enumerable.Empty<CurrentResult2> ();

    public WorkingDay2? WorkingDay { get; set; }

    public WorkingDayInfo2? WorkingDayInfo { get; set; }

    public IEnumerable<WorkingDayAnomaly2> WorkingDayAnomalies { get; set; } =
        Enumerable.Empty<WorkingDayAnomaly2> ();

    public IEnumerable<JobListItemData> JobListItems { get; set; } = Enumerable.Empty<JobListItemData> ();


    public bool Selected { get; set; }

    /// <summary>
    /// True when the day has a working day in manual state. A day without working day is not manual.
    /// </summary>
    public bool IsManualWorkingDay => WorkingDay?.DayState == WorkingDayState2.Manual;

    /// <summary>
    /// True when the working day has not been recalculated since its last change.
    /// </summary>
    public bool RecalculationPending => WorkingDay is not null && !WorkingDay.IsRecalculated;

    /// <summary>
    /// True when the day has clockings besides the valid ones used by the computation (disabled or
    /// replaced clockings), so its movements differ from what the working day was computed on.
    /// </summary>
    public bool MovementsAreDifferent => OtherClockings.Any();


    /// <summary>
    /// A missing WorkingDay counts as no overtime to authorize.
    /// </summary>
    public bool HasOvertimeToAuthorize => (WorkingDay?.OvertimeUnauthorized ?? 0) > 0;


    /// <summary>
    /// JobListItems keeps a deferred Select, so JobListItemData.FromDto runs again on each
    /// enumeration. WorkingDay and WorkingDayInfo stay null when the DTO lacks them. Selected
    /// always starts false.
    /// </summary>
    public static TimesheetDayData FromDto (TimesheetDayDto dto) =>
        new ()
        {
            ValidClockings = dto.ValidClockings.ToEntities (),
            OtherClockings = dto.OtherClockings.ToEntities (),
            Results = dto.Results.ToEntities (),
            Date = dto.Date.AsDateNoUtcNotNull (),
            IdEmployee = dto.IdEmployee,
            JobListItems = dto.JobsList.Select (o => JobListItemData.FromDto (o)),
            WorkingDayAnomalies = dto.WorkingDayAnomalies.ToEntities (),
            WorkingDayInfo = dto.WorkingDayInfo?.ToEntity (),
            WorkingDay = dto.WorkingDay?.ToEntity ()
        };
}
