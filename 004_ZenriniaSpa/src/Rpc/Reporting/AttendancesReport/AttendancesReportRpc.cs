/*
 * Wraps the attendance reporting gRPC client for the SPA. Each method copies a plain args object
 * or company id into a generated request message, awaits the matching call on the one shared
 * client, and turns the response's result or options back into a domain object with ToEntity.
 * Scalar fields are set in the object initializer. Repeated id and level lists are filled
 * afterwards with AddRange, since generated repeated fields have no setter. The methods keep no
 * state between calls, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;
using Gallerio.Zenrinia.Data.Reporting;
using Gallerio.Zenrinia.Data.Reporting.Attendance;
using Zenrinia.Grpc.Services.Reporting.AttendancesReport;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Dto.Reporting;
using Zenrinia.Grpc.Shared.Extensions.Dto.Reporting.Attendance;
using Zenrinia.Spa.Rpc.Reporting.AttendancesReport.Data;
using static Zenrinia.Grpc.Services.Reporting.AttendancesReport.AttendancesReportGrpcService;

namespace Zenrinia.Spa.Rpc.Reporting.AttendancesReport {
  public class AttendancesReportRpc : IAttendancesReportRpc {
    /// <summary>
    /// Injected client shared by every method. No retry, caching or error handling is added around
    /// its calls, so gRPC failures reach the caller through the awaited task.
    /// </summary>
    private readonly AttendancesReportGrpcServiceClient _attendancesReportClient;

    public AttendancesReportRpc(AttendancesReportGrpcServiceClient attendancesReportClient) {
      _attendancesReportClient = attendancesReportClient;
    }

    /// <summary>
    /// Fetches the stored report options for one company and converts the returned options message
    /// into the AttendancesReportOptions entity.
    /// </summary>
    public async Task<AttendancesReportOptions> GetAttendancesReportOptionsAsync(long idCompany) {
      var response =
        await _attendancesReportClient.GetAttendancesReportOptionsAsync(
          new GetAttendancesReportOptionsRequest() {IdCompany = idCompany});
      return response.Options.ToEntity();
    }

    public async Task<ReportCreationResult> PrintAttendancesReportAsync(PrintAttendancesReportArgs args) {
      // Enum casts here and in the methods below convert by underlying number, not by name, so the
      // domain and gRPC TaskExportFormat and TimesheetReportOrder values must stay aligned.
      // Options is converted to its message form with ToDto.
      PrintAttendancesReportRequest request = new PrintAttendancesReportRequest() {
        CreateAsPrintingTask = args.CreateAsPrintingTask,
        IdCompany = args.IdCompany,
        Month = args.Month,
        Year = args.Year,
        Options = args.Options.ToDto(),
        TaskExportFormat = (Zenrinia.Grpc.Model.Application.TaskExportFormat) args.SelectedFormat
      };
      // An empty LimitToIdEmployees, which is the args default, adds no ids to the request.
      request.LimitToIdEmployees.AddRange(args.LimitToIdEmployees);

      var response = await _attendancesReportClient.PrintAttendancesReportAsync(request);
      return response.Result.ToEntity();
    }

    public async Task<ReportCreationResult> PrintDailyTimesheetReportAsync(PrintDailyTimesheetReportArgs args) {
      // Date goes through AsTimestampNoUtc before it is sent as a protobuf Timestamp; every date
      // in this class uses the same conversion.
      var request = new PrintDailyTimesheetReportRequest() {
        CreateAsPrintingTask = args.CreateAsPrintingTask,
        Date = args.Date.AsTimestampNoUtc(),
        HighlightManualClockings = args.HighlightManualClockings,
        IdCompany = args.IdCompany,
        TaskExportFormat = (Zenrinia.Grpc.Model.Application.TaskExportFormat) args.ExportFormat,
        Order = (global::Zenrinia.Grpc.Services.Reporting.AttendancesReport.TimesheetReportOrder)args.Order
      };
      request.IdEmployees.AddRange(args.IdEmployees);
      var response = await _attendancesReportClient.PrintDailyTimesheetReportAsync(request);
      return response.Result.ToEntity();
    }

    public async Task<ReportCreationResult> PrintMonthlyTimesheetReportAsync(PrintMonthlyTimesheetReportArgs args) {
      // PrintJobsTotals from the args is sent as PrintJobsSummary. The from and to month and year
      // pairs are passed as given, with no check here that the start comes before the end.
      var request = new PrintMonthlyTimesheetReportRequest() {
        CreateAsPrintingTask = args.CreateAsPrintingTask,
        TaskExportFormat = (Zenrinia.Grpc.Model.Application.TaskExportFormat) args.ExportFormat,
        FromMonth = args.FromMonth,
        FromYear = args.FromYear,
        HighlightManualClockings = args.HighlightManualClockings,
        HideWeekTotals = args.HideWeekTotals,
        IdCompany = args.IdCompany,
        Order = (global::Zenrinia.Grpc.Services.Reporting.AttendancesReport.TimesheetReportOrder)args.Order,
        PrintClockedJobs = args.PrintClockedJobs,
        PrintJobsSummary = args.PrintJobsTotals,
        PrintRemarks = args.PrintRemarks,
        ToMonth = args.ToMonth,
        ToYear = args.ToYear,
      };
      request.IdEmployees.AddRange(args.IdEmployees);

      var response = await _attendancesReportClient.PrintMonthlyTimesheetReportAsync(request);
      return response.Result.ToEntity();
    }

    public async Task<ReportCreationResult> PrintWeeklyTimesheetReportAsync(PrintWeeklyTimesheetReportArgs args) {
      // Only one date, InWeekDate, is sent, and the request carries no explicit week bounds.
      var request = new PrintWeeklyTimesheetReportRequest() {
        CreateAsPrintingTask = args.CreateAsPrintingTask,
        HideWeeklyTotals = args.HideWeeklyTotals,
        HighlightManualClockings = args.HighlightManualClockings,
        IdCompany = args.IdCompany,
        InWeekDate = args.InWeekDate.AsTimestampNoUtc(),
        Order = (global::Zenrinia.Grpc.Services.Reporting.AttendancesReport.TimesheetReportOrder)args.Order,
        PrintRemarks = args.PrintRemarks,
        TaskExportFormat = (Zenrinia.Grpc.Model.Application.TaskExportFormat) args.ExportFormat
      };
      request.IdEmployees.AddRange(args.IdEmployees);
      var response = await _attendancesReportClient.PrintWeeklyTimesheetReportAsync(request);
      return response.Result.ToEntity();
    }

    public async Task<ReportCreationResult> PrintWorkingDayAnomaliesReportAsync(
      PrintWorkingDayAnomaliestReportArgs args) {
      // Unlike the timesheet methods, this request sets no export format or order field.
      var request = new PrintWorkingDayAnomaliesReportRequest() {
        CreateAsPrintingTask = args.CreateAsPrintingTask,
        IdCompany = args.IdCompany,
        FromDate = args.FromDate.AsTimestampNoUtc(),
        ToDate = args.ToDate.AsTimestampNoUtc()
      };
      request.IdEmployees.AddRange(args.IdEmployees);
      // Each WorkingDayAnomalyLevel2 is cast by number to the gRPC WorkingDayAnomalyLevel. Select
      // is lazy, so the casts run as AddRange enumerates it. An empty OnlyLevels adds no levels.
      request.OnlyLevels.AddRange(args.OnlyLevels.Select(level => (Zenrinia.Grpc.Model.Attendance.WorkingDayAnomalyLevel) level));

      var response = await _attendancesReportClient.PrintWorkingDayAnomaliesReportAsync(request);
      return response.Result.ToEntity();
    }

    public async Task<ReportCreationResult> PrintYearlyTotalsByTypeReportAsync(
      PrintYearlyTotalsByTypeReportArgs args) {
      // The args default Year to the current year from UtilDateTime.Today, so a caller that leaves
      // it unset asks for this year's totals.
      var request = new PrintYearlyTotalsByTypeReportRequest() {
        CreateAsPrintingTask = args.CreateAsPrintingTask,
        IdCompany = args.IdCompany,
        Year = args.Year
      };
      request.IdEmployees.AddRange(args.IdEmployees);

      var response = await _attendancesReportClient.PrintYearlyTotalsByTypeReportAsync(request);
      return response.Result.ToEntity();
    }
  }
}
