using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Docs;
using Zenrinia.Grpc.Services.Docs.DocumentCategory;
using Zenrinia.Grpc.Shared.Extensions.Model.Docs;

namespace Zenrinia.Spa.Rpc.Docs.DocumentCategories;

/// <summary>
/// Thin wrapper over the document category gRPC client: builds each request, awaits the call and maps the
/// DTOs of the response to domain entities. Call failures propagate as RpcException.
/// </summary>
public class DocumentCategoryRpc : IDocumentCategoryRpc
{
    private readonly DocumentCategoryGrpcService.DocumentCategoryGrpcServiceClient _documentCategoryClient;

    public DocumentCategoryRpc(DocumentCategoryGrpcService.DocumentCategoryGrpcServiceClient documentCategoryClient)
    {
        _documentCategoryClient = documentCategoryClient;
    }

    public async Task<IEnumerable<DocumentCategory2>> GetDocumentCategoriesAsync(long idCompany)
    {
        var response = await _documentCategoryClient
            .GetDocumentCategoriesAsync(new GetDocumentCategoriesRequest { IdCompany = idCompany });

        return response.DocumentCategories.ToEntities();
    }

    public async Task<DocumentCategory2> GetDocumentCategoryAsync(long id)
    {
        var response = await _documentCategoryClient
            .GetDocumentCategoryAsync(new GetDocumentCategoryRequest { Id = id });

        // Null when the response carries no document category.
        return response.DocumentCategory?.ToEntity();
    }

    public async Task DeleteDocumentCategoryAsync(long id)
    {
        await _documentCategoryClient
            .DeleteDocumentCategoryAsync(new DeleteDocumentCategoryRequest { Id = id });
    }

    public async Task<DocumentCategory2> SaveDocumentCategoryAsync(DocumentCategory2 entity)
    {
        var response = await _documentCategoryClient
            .SaveDocumentCategoryAsync(new SaveDocumentCategoryRequest { DocumentCategory = entity.ToDto() });

        // Returns the entity as the server sent it back, not the argument passed in.
        return response.DocumentCategory.ToEntity();
    }
}
