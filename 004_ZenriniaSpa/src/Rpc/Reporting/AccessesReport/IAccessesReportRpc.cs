using Gallerio.Zenrinia.Data.Reporting;

using Zenrinia.Spa.Rpc.Reporting.AccessesReport.Data;

namespace Zenrinia.Spa.Rpc.Reporting.AccessesReport;

/// <summary>
/// Proveix mètodes per a la interacció amb els informes d'accessos.
/// </summary>
public interface IAccessesReportRpc
{    
    /// <summary>
    /// All filters travel in one args object.
    /// </summary>
    Task<ReportCreationResult> PrintAccessesReportAsync(PrintAccessesReportArgs args);
}
