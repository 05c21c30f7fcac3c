/*
 * Declares the asynchronous contract behind the timesheet. It covers reading daily, monthly and
 * per-working-day data and totals, computing or force-computing dates, authorizing overtime,
 * switching working days between manual and automatic, saving or deleting manual results, and
 * copying results or clockings onto other working days. Several calls take a company id with
 * employee ids and either explicit dates or working-day ids.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.FacadeServices.Attendance.Data;
using Gallerio.Zenrinia.Dto.Attendance;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Rpc.Attendance.Timesheet;

public interface ITimesheetRpc
{
    Task ApplyWorkingDayExtendedDataAsync(WorkingDayExtendedWriteData data);

    Task AssignTimetableToDaysAsync(long idEmployee, long? idTimetable, IEnumerable<DateTime> days);

    /// <summary>
    /// maxTimeToAuthorize and forceTime are separate TimeSpan values applied to the listed dates.
    /// compute is a separate flag.
    /// </summary>
    Task AuthorizeOvertimeAsync(long idCompany, long idEmployee, IEnumerable<DateTime> dates, TimeSpan maxTimeToAuthorize, TimeSpan forceTime, bool compute);

    /// <summary>
    /// Works on a start-to-end date range, while ForceComputeDatesAsync takes a list of individual
    /// dates, can record a computation log and returns a result.
    /// </summary>
    Task ComputeDatesRangeAsync(
        long idCompany, IEnumerable<long> idEmployees, DateTime dateStart, DateTime dateEnd, bool forceRecompute);

    Task CopyPasteResultsAsync(long idEmployee, long idWorkingDayCopiedResults, IEnumerable<long> idTargetWorkingDays);

    /// <summary>
    /// Source and target employees are separate parameters here, while CopyPasteResultsAsync takes
    /// a single employee.
    /// </summary>
    Task CopyPasteClockingsAsync(long idSourceEmployee, long idTargetEmployee, long idWorkingDayCopiedClockings, IEnumerable<long> idTargetWorkingDays);

    /// <summary>
    /// Returns a Task despite lacking the Async suffix, as do SaveManualResult and the three
    /// SetWorkingDay/SetManualWorkingDay methods, so callers must still await it.
    /// </summary>
    Task DeleteManualResult(long idCompany, long idCurrentResult);

    Task<ForceComputeDatesResult> ForceComputeDatesAsync(
        long idCompany,
        IEnumerable<long> idEmployees,
        IEnumerable<DateTime> dates,
        bool forceRecompute,
        bool recordComputationLog);

    Task<List<GetDailyTimesheetDataResult>> GetDailyTimesheetDataAsync(GetDailyTimesheetDataArgs args);

    Task<GetTimesheetDataResult> GetTimesheetDataAsync(GetTimesheetDataArgs args);

    Task<TimesheetMonthlyTotals> GetTimesheetTotalsAsync(long idEmployee, int year, int month);

    Task<WorkingDayExtendedReadData> GetWorkingDayExtendedDataAsync(long idWorkingDay, long idEmployee, DateTime dayData);

    Task RecalculateAsync(long idCompany, IEnumerable<long> idEmployees);

    /// <summary>
    /// idBaseVoiceToAssign is nullable. deleteResults is passed for all listed days together.
    /// </summary>
    Task ReplaceBaseVoiceAndSetAsManualAsync(long idEmployee, IEnumerable<DateTime> days, long idBaseVoiceToReplace, long? idBaseVoiceToAssign, bool deleteResults);

    Task SaveManualResult(long idCompany, IEnumerable<long> idEmployees, IEnumerable<DateTime> dates, CurrentResult2 currentResult);

    Task<WorkingDayInfo2> SaveWorkingDayInfoAsync(WorkingDayInfo2 workingDayInfo);

    Task SetManualWorkingDayAsNotRecalculated(long idCompany, long idEmployee, IEnumerable<long> idWorkingDays);

    Task SetWorkingDaysAsAutomatic(long idCompany, long idEmployee, IEnumerable<long> idWorkingDays);

    /// <summary>
    /// Takes both working-day ids and dates, unlike SetWorkingDaysAsAutomatic, which takes ids
    /// only.
    /// </summary>
    Task SetWorkingDaysAsManual(long idCompany, long idEmployee, IEnumerable<long> idWorkingDays, IEnumerable<DateTime> dates);
}
