/*
 * Declares two asynchronous Excel exports of employee time planning that share one result type.
 * The first takes a companies group, a year and a month. The second takes a company, a date range
 * and a time-of-day range.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.Export.AttendanceFileExport.Data;

namespace Zenrinia.Spa.Rpc.Export.AttendanceFileExport;

public interface IAttendanceFileExportRpc
{
    public Task<CreateEmployeesTimesPlanningExcelFileResult> CreateEmployeesTimesPlanningExcelFileAsync(long idCompaniesGroup, int year, int month, IEnumerable<long> idEmployees);
    public Task<CreateEmployeesTimesPlanningExcelFileResult> CreateEmployeesTimesPlanningReportExcelAsync(long idCompany, IEnumerable<long> idEmployees, DateTime fromDate, DateTime toDate, TimeSpan fromDayTime, TimeSpan toDayTime);
}
