/*
 * Forwards document assignment changes to the gRPC client: it assigns documents to employees,
 * optionally to the company as well, and removes assignments by their own ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.Docs.DocumentAssigned;

namespace Zenrinia.Spa.Rpc.Docs.DocumentAssigned;

/// <summary>
/// Thin wrapper over the document assignment gRPC client. Call failures propagate as
/// RpcException.
/// </summary>
public class DocumentAssignedRpc : IDocumentAssignedRpc
{
    private readonly DocumentAssignedGrpcService.DocumentAssignedGrpcServiceClient _documentAssignedClient;

    public DocumentAssignedRpc(DocumentAssignedGrpcService.DocumentAssignedGrpcServiceClient documentAssignedClient)
    {
        _documentAssignedClient = documentAssignedClient;
    }

    public async Task AssignDocumentsAsync(long idCompany, IEnumerable<long> idDocuments, IEnumerable<long> idEmployeesAssignees, bool assignToCompany)
    {
        // Both id lists and the assignToCompany flag go in one request; this method does not check
        // that either list holds any ids.
        var request = new AssignDocumentsRequest { IdCompany = idCompany, AssignToCompany = assignToCompany };
        request.IdDocuments.AddRange(idDocuments);
        request.IdEmployeesAssignees.AddRange(idEmployeesAssignees);

        await _documentAssignedClient.AssignDocumentsAsync(request);
    }

    public async Task RemoveDocumentsAssignmentsAsync(long idCompany, IEnumerable<long> idAssignments)
    {
        var request = new RemoveDocumentsAssignmentsRequest { IdCompany = idCompany };
        // The method takes assignment ids, not document or employee ids.
        request.IdAssignments.AddRange(idAssignments);

        await _documentAssignedClient.RemoveDocumentsAssignmentsAsync(request);
    }
}
