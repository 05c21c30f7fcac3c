using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Docs;
using Zenrinia.Grpc.Services.Docs.DocumentRule;
using Zenrinia.Grpc.Shared.Extensions.Model.Docs;

namespace Zenrinia.Spa.Rpc.Docs.DocumentRules;

/// <summary>
/// Thin wrapper over the document rule gRPC client: builds each request, awaits the call and maps the
/// DTOs of the response to domain entities. Call failures propagate as RpcException.
/// </summary>
public class DocumentRuleRpc : IDocumentRuleRpc
{
    private readonly DocumentRuleGrpcService.DocumentRuleGrpcServiceClient _documentRuleClient;

    public DocumentRuleRpc(DocumentRuleGrpcService.DocumentRuleGrpcServiceClient documentRuleClient)
    {
        _documentRuleClient = documentRuleClient;
    }

    public async Task<IEnumerable<DocumentRule2>> GetDocumentRulesAsync(long idCompany)
    {
        var response = await _documentRuleClient
            .GetDocumentRulesAsync(new GetDocumentRulesRequest { IdCompany = idCompany });

        return response.DocumentRules.ToEntities();
    }

    public async Task<DocumentRule2> GetDocumentRuleAsync(long id)
    {
        var response = await _documentRuleClient
            .GetDocumentRuleAsync(new GetDocumentRuleRequest { Id = id });

        // Null when the response carries no document rule.
        return response.DocumentRule?.ToEntity();
    }

    public async Task DeleteDocumentRuleAsync(long id)
    {
        await _documentRuleClient
            .DeleteDocumentRuleAsync(new DeleteDocumentRuleRequest { Id = id });
    }

    public async Task<DocumentRule2> SaveDocumentRuleAsync(DocumentRule2 entity)
    {
        var response = await _documentRuleClient
            .SaveDocumentRuleAsync(new SaveDocumentRuleRequest { DocumentRule = entity.ToDto() });

        // Returns the entity as the server sent it back, not the argument passed in.
        return response.DocumentRule.ToEntity();
    }
}
