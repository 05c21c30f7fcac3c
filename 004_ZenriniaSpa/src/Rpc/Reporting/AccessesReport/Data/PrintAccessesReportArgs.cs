/*
 * Carries the filters for an accesses report; the collection properties default to empty sequences
 * so AccessesReportRpc can append them without null checks.
 */
using Gallerio.Zenrinia.DomainModel.Accesses;

namespace Zenrinia.Spa.Rpc.Reporting.AccessesReport.Data;
public class PrintAccessesReportArgs
{
    public long IdCompany { get; set; }
    public DateTime FromDate { get; set; }
    public DateTime ToDate { get; set; }
    public IEnumerable<long> LimitToIdEmployees { get; set; } = Enumerable.Empty<long>();
    public IEnumerable<string> LimitToTerminalIds { get; set; } = Enumerable.Empty<string>();
    public IEnumerable<AccessState2> IncludeStates { get; set; } = Enumerable.Empty<AccessState2>();
}
