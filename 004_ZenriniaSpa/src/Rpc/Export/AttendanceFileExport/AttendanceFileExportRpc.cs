/*
 * Both methods turn their arguments into an export request, copy the employee ids into its
 * repeated field, await the attendances export client and wrap the returned ticket in the same
 * result type. The first export is selected by companies group, year and month; the second by
 * company, date range and a daily time window.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.Export.AttendancesExport;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Spa.Rpc.Export.AttendanceFileExport.Data;

namespace Zenrinia.Spa.Rpc.Export.AttendanceFileExport;

/// <summary>
/// Thin wrapper over the attendances export gRPC client. Both calls return the ticket of a file the
/// server prepares. Call failures propagate as RpcException.
/// </summary>
public class AttendanceFileExportRpc : IAttendanceFileExportRpc
{
    private readonly AttendancesExportGrpcService.AttendancesExportGrpcServiceClient _attendancesExportClient;

    public AttendanceFileExportRpc(AttendancesExportGrpcService.AttendancesExportGrpcServiceClient attendancesExportClient)
    {
        _attendancesExportClient = attendancesExportClient;
    }

    public async Task<CreateEmployeesTimesPlanningExcelFileResult> CreateEmployeesTimesPlanningExcelFileAsync(long idCompaniesGroup, int year, int month, IEnumerable<long> idEmployees)
    {
        var request = new CreateEmployeesTimesPlanningExcelFileRequest
        {
            IdCompaniesGroup = idCompaniesGroup,
            Year = year,
            Month = month
        };
        // Repeated gRPC fields have no setter, so the ids are appended after the initializer; an
        // empty sequence sends no ids.
        request.IdEmployees.AddRange(idEmployees);

        var response = await _attendancesExportClient.CreateEmployeesTimesPlanningExcelFileAsync(request);

        // The ticket is copied as it comes, so an empty one stays empty rather than becoming null.
        return new CreateEmployeesTimesPlanningExcelFileResult { Ticket = response.Ticket };
    }

    /// <summary>
    /// The daily window travels as two times of day on the first day of the range.
    /// </summary>
    public async Task<CreateEmployeesTimesPlanningExcelFileResult> CreateEmployeesTimesPlanningReportExcelAsync(long idCompany, IEnumerable<long> idEmployees, DateTime fromDate, DateTime toDate, TimeSpan fromDayTime, TimeSpan toDayTime)
    {
        // Only the window uses fromDate.Date: a fromDate at 15:30 with fromDayTime 8h and
        // toDayTime 17h gives 08:00 and 17:00 of that same day, while FromDate keeps its 15:30.
        var request = new CreateEmployeesTimesPlanningReportExcelRequest
        {
            IdCompany = idCompany,
            FromDate = fromDate.AsTimestampNoUtc(),
            ToDate = toDate.AsTimestampNoUtc(),
            FromDayTime = fromDate.Date.Add(fromDayTime).AsTimestampNoUtc(),
            ToDayTime = fromDate.Date.Add(toDayTime).AsTimestampNoUtc()
        };
        request.IdEmployees.AddRange(idEmployees);

        var response = await _attendancesExportClient.CreateEmployeesTimesPlanningReportExcelAsync(request);

        return new CreateEmployeesTimesPlanningExcelFileResult { Ticket = response.Ticket };
    }
}
