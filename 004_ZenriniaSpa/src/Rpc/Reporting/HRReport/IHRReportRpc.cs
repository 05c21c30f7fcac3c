using Gallerio.Zenrinia.Data.Reporting;

namespace Zenrinia.Spa.Rpc.Reporting.HRReport;

/// <summary>
/// Proveix mètodes per a la interción amb els informes relacionats amb la gestió del personal.
/// </summary>
public interface IHRReportRpc
{
    /// <summary>
    /// Takes explicit employee ids rather than a filter object.
    /// </summary>
    Task<ReportCreationResult> PrintEmployeesCoursesReportAsync(long idCompany, IEnumerable<long> idEmployees);
    /// <summary>
    /// Both delivery dates are nullable, so either end of the range can be left open.
    /// </summary>
    Task<ReportCreationResult> PrintProtectionDevicesDeliveryReportAsync(long idCompany, IEnumerable<long> idEmployees, DateTime? fromDeliveryDate, DateTime? toDeliveryDate);

    /// <summary>
    /// Filters by course type rather than by employee.
    /// </summary>
    Task<ReportCreationResult> PrintCoursesEmployeesReportAsync(long idCompany, IEnumerable<long> idCourseTypes);
    /// <summary>
    /// Both dates are required here, unlike the delivery report.
    /// </summary>
    Task<ReportCreationResult> PrintCoursesPerformedReportAsync(long idCompany, DateTime fromDate, DateTime toDate);
}
