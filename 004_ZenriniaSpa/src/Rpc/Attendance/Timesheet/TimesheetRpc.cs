/*
 * Drives the timesheet screens through the timesheet gRPC client. It reads one employee's days,
 * one day for many employees, monthly totals and a day's extended data. It triggers computation
 * over date lists and ranges. It also applies manual edits: timetables, overtime, copied clockings
 * and results, base voice swaps, and manual or automatic working day flags. Every method builds
 * one protobuf request, fills id and date lists as repeated fields after the initializer, and
 * awaits one call. Most write methods return nothing, so success is the lack of an RpcException.
 * Two private helpers turn GrpcDecimal totals into decimals and monthly voice DTOs into
 * TimesheetMonthlyVoiceTotals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Dto.Attendance;
using Gallerio.Zenrinia.FacadeServices.Attendance.Data;
using Google.Protobuf.Collections;
using Zenrinia.Grpc.CustomTypes;
using Zenrinia.Grpc.Model.Attendance;
using Zenrinia.Grpc.Services.Attendance.Timesheet;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Rpc.Attendance.Data;
using Zenrinia.Spa.Rpc.Jobs.Data;

namespace Zenrinia.Spa.Rpc.Attendance.Timesheet;

/// <summary>
/// Thin wrapper over the timesheet gRPC client: reading the days of the timesheets, computing
/// them, and the manual changes to working days and results. Call failures propagate as
/// RpcException.
/// </summary>
public class TimesheetRpc : ITimesheetRpc
{
    private readonly TimesheetGrpcService.TimesheetGrpcServiceClient _timesheetClient;

    public TimesheetRpc(TimesheetGrpcService.TimesheetGrpcServiceClient timesheetClient)
    {
        _timesheetClient = timesheetClient;
    }

    public async Task ApplyWorkingDayExtendedDataAsync(WorkingDayExtendedWriteData data)
    {
        // WorkingDayRemarks is a protobuf string, which cannot hold null, so a null remark and an
        // empty one reach the server the same way.
        var dto = new WorkingDayExtendedDataWriteDto
        {
            IdCompany = data.IdCompany,
            IdUserModifiedBy = data.IdUserModifiedBy,
            IdWorkingDay = data.IdWorkingDay,
            IdEmployee = data.IdEmployee,
            DayDate = data.DayDate.AsTimestampNoUtc(),
            IdUserTimetable = data.IdUserTimetable,
            WorkingDayRemarks = data.WorkingDayRemarks ?? string.Empty
        };
        // Each manual result decimal is converted to GrpcDecimal. MapField.Add throws
        // ArgumentException on a key already present, so ManualResults must not repeat a key.
        foreach (var manualResult in data.ManualResults)
            dto.ManualResults.Add(manualResult.Key, (GrpcDecimal)manualResult.Value);

        await _timesheetClient.ApplyWorkingDayExtendedDataAsync(new ApplyWorkingDayExtendedDataRequest { Data = dto });
    }

    /// <summary>
    /// A null idTimetable removes the timetable assigned to the days.
    /// </summary>
    public async Task AssignTimetableToDaysAsync(long idEmployee, long? idTimetable, IEnumerable<DateTime> days)
    {
        var request = new AssignTimetableToDaysRequest { IdEmployee = idEmployee, IdTimetable = idTimetable };
        request.Dates.AddRange(days.Select(o => o.AsTimestampNoUtc()));

        await _timesheetClient.AssignTimetableToDaysAsync(request);
    }

    /// <summary>
    /// The two limits travel as whole minutes.
    /// </summary>
    public async Task AuthorizeOvertimeAsync(long idCompany, long idEmployee, IEnumerable<DateTime> dates,
        TimeSpan maxTimeToAuthorize, TimeSpan forceTime, bool compute)
    {
        // Casting TotalMinutes to int drops the seconds: 1:30:45 gives 90 and 0:00:59 gives 0. A
        // negative span rounds toward zero.
        var request = new AuthorizeOvertimeRequest
        {
            IdCompany = idCompany,
            IdEmployee = idEmployee,
            MaxMinutes = (int)maxTimeToAuthorize.TotalMinutes,
            ForceMinutes = (int)forceTime.TotalMinutes,
            Compute = compute
        };
        request.Dates.AddRange(dates.Select(o => o.AsTimestampNoUtc()));

        await _timesheetClient.AuthorizeOvertimeAsync(request);
    }

    public async Task ComputeDatesRangeAsync(long idCompany, IEnumerable<long> idEmployees, DateTime dateStart,
        DateTime dateEnd, bool forceRecompute)
    {
        // This method sends a start and an end date, while ForceComputeDatesAsync sends a list of
        // single dates. forceRecompute is passed through as given.
        var request = new ComputeDatesRangeRequest
        {
            IdCompany = idCompany,
            DateStart = dateStart.AsTimestampNoUtc(),
            DateEnd = dateEnd.AsTimestampNoUtc(),
            ForceRecompute = forceRecompute
        };
        request.IdEmployees.AddRange(idEmployees);

        await _timesheetClient.ComputeDatesRangeAsync(request);
    }

    public async Task CopyPasteResultsAsync(long idEmployee, long idWorkingDayCopiedResults, IEnumerable<long> idTargetWorkingDays)
    {
        // Unlike the clocking copy, only one employee id is sent with the source and target
        // working days.
        var request = new CopyPasteResultsRequest { IdEmployee = idEmployee, IdSourceWorkingDay = idWorkingDayCopiedResults };
        request.IdTargetWorkingDays.AddRange(idTargetWorkingDays);

        await _timesheetClient.CopyPasteResultsAsync(request);
    }

    public async Task CopyPasteClockingsAsync(long idSourceEmployee, long idTargetEmployee, long idWorkingDayCopiedClockings,
        IEnumerable<long> idTargetWorkingDays)
    {
        // Source and target employees are sent separately, so clockings can be copied onto another
        // employee's working days.
        var request = new CopyPasteClockingsRequest
        {
            IdSourceEmployee = idSourceEmployee,
            IdTargetEmployee = idTargetEmployee,
            IdSourceWorkingDay = idWorkingDayCopiedClockings
        };
        request.IdTargetWorkingDays.AddRange(idTargetWorkingDays);

        await _timesheetClient.CopyPasteClockingsAsync(request);
    }

    public async Task DeleteManualResult(long idCompany, long idCurrentResult)
    {
        await _timesheetClient.DeleteManualResultAsync(new DeleteManualResultRequest
        {
            IdCompany = idCompany,
            IdCurrentResult = idCurrentResult
        });
    }

    public async Task<ForceComputeDatesResult> ForceComputeDatesAsync(long idCompany, IEnumerable<long> idEmployees,
        IEnumerable<DateTime> dates, bool forceRecompute, bool recordComputationLog)
    {
        // Employees and dates are sent as two separate lists, not as pairs.
        var request = new ForceComputeDatesRequest
        {
            IdCompany = idCompany,
            ForceRecompute = forceRecompute,
            RecordComputationLog = recordComputationLog
        };
        request.IdEmployees.AddRange(idEmployees);
        request.Dates.AddRange(dates.Select(o => o.AsTimestampNoUtc()));

        var response = await _timesheetClient.ForceComputeDatesAsync(request);

        // Only the computation log is read from the reply.
        return new ForceComputeDatesResult { ComputationLog = response.ComputationLog };
    }

    /// <summary>
    /// One result per employee, in the order the server returns them.
    /// </summary>
    public async Task<List<GetDailyTimesheetDataResult>> GetDailyTimesheetDataAsync(GetDailyTimesheetDataArgs args)
    {
        var request = new GetDailyTimesheetDataRequest
        {
            IdCompaniesGroup = args.IdCompaniesGroup,
            IdCompany = args.IdCompany,
            Date = args.Date.AsTimestampNoUtc()
        };
        request.IdEmployees.AddRange(args.IdEmployees);

        var response = await _timesheetClient.GetDailyTimesheetDataAsync(request);

        // Each server result becomes one GetDailyTimesheetDataResult with its days, jobs and
        // totals converted. ToList runs the conversion once, so enumerating the list again does no
        // more mapping.
        return response.Results.Select(o => new GetDailyTimesheetDataResult
        {
            DaysData = o.DaysData.Select(TimesheetDayData.FromDto).ToArray(),
            JobsList = o.JobsList.Select(JobListItemData.FromDto).ToArray(),
            Totals = ToTotals(o.Totals)
        }).ToList();
    }

    public async Task<GetTimesheetDataResult> GetTimesheetDataAsync(GetTimesheetDataArgs args)
    {
        var response = await _timesheetClient.GetTimesheetDataAsync(new GetTimesheetDataRequest
        {
            IdCompaniesGroup = args.IdCompaniesGroup,
            IdCompany = args.IdCompany,
            IdEmployee = args.IdEmployee,
            FromDate = args.FromDate.AsTimestampNoUtc(),
            ToDate = args.ToDate.AsTimestampNoUtc()
        });

        // This is the same conversion as the daily read but for one employee over a range, so the
        // two must change together.
        return new GetTimesheetDataResult
        {
            DaysData = response.DaysData.Select(TimesheetDayData.FromDto).ToArray(),
            JobsList = response.JobsList.Select(JobListItemData.FromDto).ToArray(),
            Totals = ToTotals(response.Totals)
        };
    }

    public async Task<TimesheetMonthlyTotals> GetTimesheetTotalsAsync(long idEmployee, int year, int month)
    {
        var response = await _timesheetClient.GetTimesheetTotalsAsync(new GetTimesheetTotalsRequest
        {
            IdEmployee = idEmployee,
            Year = year,
            Month = month
        });

        // Totals is a message field. When the server omits it, an empty TimesheetMonthlyTotals is
        // returned, not null.
        var totals = response.Totals;
        var result = new TimesheetMonthlyTotals();
        if (totals == null)
            return result;

        result.TotalsPartialWeeks.AddRange(totals.TotalsPartialWeeks.Select(ToVoiceTotals));
        result.TotalsFullWeeks.AddRange(totals.TotalsFullWeeks.Select(ToVoiceTotals));
        // Each week's bounds become a tuple of dates, in the order the server sends them.
        result.WeeksStartEndDates.AddRange(totals.WeeksStartEndDates.Select(o =>
            (o.FromDate.AsDateNoUtcNotNull(), o.ToDate.AsDateNoUtcNotNull())));

        return result;
    }

    public async Task<WorkingDayExtendedReadData> GetWorkingDayExtendedDataAsync(long idWorkingDay, long idEmployee, DateTime dayData)
    {
        var response = await _timesheetClient.GetWorkingDayExtendedDataAsync(new GetWorkingDayExtendedDataRequest
        {
            IdWorkingDay = idWorkingDay,
            IdEmployee = idEmployee,
            DayDate = dayData.AsTimestampNoUtc()
        });

        var data = response.Data;
        // WorkingDay may be absent from the reply, and the null-conditional then passes null to
        // the constructor. The Anomalies cast passes any number through, including one with no Spa
        // counterpart.
        return new WorkingDayExtendedReadData(data.WorkingDay?.ToEntity())
        {
            CurrentResults = data.CurrentResults.ToEntities(),
            AbsenceProofs = data.AbsenceProofs.ToEntities(),
            PlannedTimes = data.PlannedTimes.ToEntities(),
            ApprovedOvertimeRequests = data.ApprovedOvertimeRequests.ToEntities(),
            // The 001 enum and the gRPC enum share their numeric values.
            Anomalies = data.Anomalies.Select(o => (WorkingDayAnomalyType2)(int)o).ToArray(),
            WorkingDayRemarks = data.WorkingDayRemarks
        };
    }

    public async Task RecalculateAsync(long idCompany, IEnumerable<long> idEmployees)
    {
        // Only the company and employees are sent, with no dates.
        var request = new RecalculateRequest { IdCompany = idCompany };
        request.IdEmployees.AddRange(idEmployees);

        await _timesheetClient.RecalculateAsync(request);
    }

    /// <summary>
    /// A null idBaseVoiceToAssign only removes the replaced voice's results.
    /// </summary>
    public async Task ReplaceBaseVoiceAndSetAsManualAsync(long idEmployee, IEnumerable<DateTime> days, long idBaseVoiceToReplace,
        long? idBaseVoiceToAssign, bool deleteResults)
    {
        var request = new ReplaceBaseVoiceAndSetAsManualRequest
        {
            IdEmployee = idEmployee,
            IdBaseVoiceToReplace = idBaseVoiceToReplace,
            IdBaseVoiceToAssign = idBaseVoiceToAssign,
            DeleteResult = deleteResults
        };
        request.Days.AddRange(days.Select(o => o.AsTimestampNoUtc()));

        await _timesheetClient.ReplaceBaseVoiceAndSetAsManualAsync(request);
    }

    public async Task SaveManualResult(long idCompany, IEnumerable<long> idEmployees, IEnumerable<DateTime> dates,
        CurrentResult2 currentResult)
    {
        // One CurrentResult is sent with the full lists of employees and dates in a single call.
        // For example, two ids and three dates still make one request, not six.
        var request = new SaveManualResultRequest { IdCompany = idCompany, CurrentResult = currentResult.ToDto() };
        request.IdEmployees.AddRange(idEmployees);
        request.Dates.AddRange(dates.Select(o => o.AsTimestampNoUtc()));

        await _timesheetClient.SaveManualResultAsync(request);
    }

    public async Task<WorkingDayInfo2> SaveWorkingDayInfoAsync(WorkingDayInfo2 workingDayInfo)
    {
        // The working day info is rebuilt from the reply, so values the server sets on save appear
        // on the returned object.
        var response = await _timesheetClient.SaveWorkingDayInfoAsync(new SaveWorkingDayInfoRequest
        {
            WorkingDayInfo = workingDayInfo.ToDto()
        });

        return response.WorkingDayInfo.ToEntity();
    }

    public async Task SetManualWorkingDayAsNotRecalculated(long idCompany, long idEmployee, IEnumerable<long> idWorkingDays)
    {
        // The not-recalculated and automatic flag methods send the same company, employee and
        // working day ids. Only the RPC they call differs.
        var request = new SetManualWorkingDayAsNotRecalculatedRequest { IdCompany = idCompany, IdEmployee = idEmployee };
        request.IdWorkingDays.AddRange(idWorkingDays);

        await _timesheetClient.SetManualWorkingDayAsNotRecalculatedAsync(request);
    }

    public async Task SetWorkingDaysAsAutomatic(long idCompany, long idEmployee, IEnumerable<long> idWorkingDays)
    {
        var request = new SetWorkingDaysAsAutomaticRequest { IdCompany = idCompany, IdEmployee = idEmployee };
        request.IdWorkingDays.AddRange(idWorkingDays);

        await _timesheetClient.SetWorkingDaysAsAutomaticAsync(request);
    }

    /// <summary>
    /// Dates are the days that have no working day yet; they get one, set as manual.
    /// </summary>
    public async Task SetWorkingDaysAsManual(long idCompany, long idEmployee, IEnumerable<long> idWorkingDays, IEnumerable<DateTime> dates)
    {
        var request = new SetWorkingDaysAsManualRequest { IdCompany = idCompany, IdEmployee = idEmployee };
        request.IdWorkingDays.AddRange(idWorkingDays);
        request.Dates.AddRange(dates.Select(o => o.AsTimestampNoUtc()));

        await _timesheetClient.SetWorkingDaysAsManualAsync(request);
    }

    /// <summary>
    /// Each GrpcDecimal total becomes a decimal under the same key. MapField keys are unique, so
    /// ToDictionary cannot meet a duplicate.
    /// </summary>
    private static Dictionary<long, decimal> ToTotals(MapField<long, GrpcDecimal> totals) =>
        totals.ToDictionary(o => o.Key, o => (decimal)o.Value);

    /// <summary>
    /// Copies the voice id, the total and five week totals field by field. A field added to the DTO
    /// is dropped until it is copied here too.
    /// </summary>
    private static TimesheetMonthlyVoiceTotals ToVoiceTotals(TimesheetMonthlyVoiceTotalsDto dto) =>
        new()
        {
            IdBaseVoice = dto.IdBaseVoice,
            Total = dto.Total,
            TotalWeek1 = dto.TotalWeek1,
            TotalWeek2 = dto.TotalWeek2,
            TotalWeek3 = dto.TotalWeek3,
            TotalWeek4 = dto.TotalWeek4,
            TotalWeek5 = dto.TotalWeek5
        };
}
