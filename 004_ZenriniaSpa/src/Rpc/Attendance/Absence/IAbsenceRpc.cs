/*
 * Declares absence plan calls: fetching plan data and exporting it to Excel, each with its own
 * args and result types.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Rpc.Attendance.Absence;

public interface IAbsenceRpc
{
    Task<GetAbsencePlanDataResult> GetAbsencePlanDataAsync(GetAbsencePlanDataArgs args);

    Task<ExportAbsencePlanToExcelResult> ExportAbsencePlanToExcelAsync(ExportAbsencePlanToExcelArgs args);
}
