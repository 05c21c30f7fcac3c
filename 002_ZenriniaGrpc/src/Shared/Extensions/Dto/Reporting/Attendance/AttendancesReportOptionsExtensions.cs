/*
 * Converts the print options of the attendances report between AttendancesReportOptionsDto and
 * AttendancesReportOptions, using object initializers in both directions. The seven print switches
 * are copied unchanged. Each direction names its target enumeration with a fully qualified
 * global:: name, because both namespaces hold a type called AttendancesReportOrder. A switch added
 * to one initializer has to be added to the other as well.
 */
using Gallerio.Zenrinia.Data.Reporting.Attendance;
using Zenrinia.Grpc.Services.Reporting.AttendancesReport;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Reporting.Attendance;

/// <summary>
/// Maps the attendances report options to and from their message. Order and time format are the
/// same enumerations on both sides, converted by value.
/// </summary>
public static class AttendancesReportOptionsExtensions
{
    /// <summary>
    /// A value with no matching member in the target enumeration is passed on as a bare number
    /// rather than rejected.
    /// </summary>
    public static AttendancesReportOptions ToEntity(this AttendancesReportOptionsDto dto)
        => new AttendancesReportOptions()
        {
            PrintOtherBaseVoicesAsHours = dto.PrintOtherBaseVoicesAsHours,
            PrintPresenceTotals = dto.PrintPresenceTotals,
            PrintOvertimeTotals = dto.PrintOvertimeTotals,
            PrintAbsenceTotals = dto.PrintAbsenceTotals,
            PrintOtherTotals = dto.PrintOtherTotals,
            PrintBranchCode = dto.PrintBranchCode,
            PrintNumericTotals = dto.PrintNumericTotals,
            Order = (global::Gallerio.Zenrinia.Data.Reporting.Attendance.AttendancesReportOrder)dto.Order,
            PrintTimeFormat = (global::Zenrinia.Commons.Util.TimeFormat)dto.PrintTimeFormat
        };

    /// <summary>
    /// The time format's message enumeration lives in Zenrinia.Grpc.Shared, not in the report
    /// service namespace that holds the message order type.
    /// </summary>
    public static AttendancesReportOptionsDto ToDto(this AttendancesReportOptions entity)
        => new AttendancesReportOptionsDto()
        {
            PrintOtherBaseVoicesAsHours = entity.PrintOtherBaseVoicesAsHours,
            PrintPresenceTotals = entity.PrintPresenceTotals,
            PrintOvertimeTotals = entity.PrintOvertimeTotals,
            PrintAbsenceTotals = entity.PrintAbsenceTotals,
            PrintOtherTotals = entity.PrintOtherTotals,
            PrintBranchCode = entity.PrintBranchCode,
            PrintNumericTotals = entity.PrintNumericTotals,
            Order = (global::Zenrinia.Grpc.Services.Reporting.AttendancesReport.AttendancesReportOrder)entity.Order,
            PrintTimeFormat = (global::Zenrinia.Grpc.Shared.TimeFormat)entity.PrintTimeFormat
        };
}
