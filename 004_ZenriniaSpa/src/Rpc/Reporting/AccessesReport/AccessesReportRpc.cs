/*
 * Requests an accesses report over gRPC: PrintAccessesReportArgs is copied into a
 * PrintAccessesReportRequest, its filters are appended to the request's repeated fields, and the
 * service's creation result is mapped to a ReportCreationResult.
 */
using System.Threading.Tasks;

using Gallerio.Zenrinia.Data.Reporting;

using Zenrinia.Grpc.Model.Accesses;
using Zenrinia.Grpc.Services.Reporting.AccessesReport;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Dto.Reporting;
using Zenrinia.Spa.Rpc.Reporting.AccessesReport.Data;

namespace Zenrinia.Spa.Rpc.Reporting.AccessesReport;
public class AccessesReportRpc : IAccessesReportRpc
{
    private readonly AccessesReportGrpcService.AccessesReportGrpcServiceClient _accessesReportClient;

    public AccessesReportRpc(AccessesReportGrpcService.AccessesReportGrpcServiceClient baseVoiceClient)
    {
        _accessesReportClient = baseVoiceClient;
    }

    public async Task<ReportCreationResult> PrintAccessesReportAsync(PrintAccessesReportArgs args)
    {
        var request = new PrintAccessesReportRequest { FromDate = args.FromDate.AsTimestampNoUtc(), IdCompany = args.IdCompany, ToDate = args.ToDate.AsTimestampNoUtc() };
        // The cast maps AccessState2 to AccessState by underlying number, so both enums must keep
        // matching numeric values; a state with value 2 becomes whichever AccessState member has
        // value 2.
        request.IncludeStates.AddRange(args.IncludeStates.Select(o => (AccessState)o));
        request.LimitToIdEmployees.AddRange(args.LimitToIdEmployees);
        request.LimitToTerminalIds.AddRange(args.LimitToTerminalIds);

        var response = await _accessesReportClient.PrintAccessesReportAsync(request);
        return response.Result.ToEntity();
    }
}
