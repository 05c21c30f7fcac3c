/*
 * Maps a company's document operations onto single calls of the document gRPC client. Uploads take
 * two steps: CreateDocumentsUploadDataAsync returns a post target and one reserved document id per
 * file, and ConfirmDocumentsUploadAsync later takes document ids with an optional category. Reads
 * return DocumentData or DocumentSearchResult objects built by the two private mappers at the end,
 * which both convert the attachment only when it exists. The class holds nothing but the injected
 * client.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data.Docs;
using Gallerio.Zenrinia.Dto.Docs;
using Zenrinia.Grpc.Services.Docs.Document;
using Zenrinia.Grpc.Shared.Extensions.Model.Application;
using Zenrinia.Grpc.Shared.Extensions.Model.Docs;
using Zenrinia.Spa.Rpc.Docs.Data;
using Zenrinia.Spa.Rpc.Docs.Document.Data;

namespace Zenrinia.Spa.Rpc.Docs.Document;

/// <summary>
/// Thin wrapper over the document gRPC client: upload reservation and confirmation, search,
/// metadata and assignments of a company's documents. Call failures propagate as RpcException.
/// </summary>
public class DocumentRpc : IDocumentRpc
{
    private readonly DocumentGrpcService.DocumentGrpcServiceClient _documentClient;

    public DocumentRpc(DocumentGrpcService.DocumentGrpcServiceClient documentClient)
    {
        _documentClient = documentClient;
    }

    /// <summary>
    /// Reserves one document per file and returns where and with which headers each file is posted.
    /// </summary>
    public async Task<UploadDataDTO> CreateDocumentsUploadDataAsync(long idCompany, IEnumerable<FileToUploadDTO> filesToUpload)
    {
        var request = new CreateDocumentsUploadDataRequest { IdCompany = idCompany };
        // Only the name and size of each file go to the server; the file content is not part of
        // this request.
        request.FilesToUpload.AddRange(filesToUpload.Select(o => new FileToUploadDto { Name = o.Name, Size = o.Size }));

        var response = await _documentClient.CreateDocumentsUploadDataAsync(request);

        // Each reserved document keeps its source file name beside its id and its own header
        // dictionary. This lets the caller post every file, with the headers meant for it, to the
        // single PostUri.
        return new UploadDataDTO
        {
            PostUri = response.UploadData.PostUri,
            Documents = response.UploadData.Documents.Select(o => new DocumentUploadData
            {
                SourceFileName = o.SourceFileName,
                IdDocumentReserved = o.IdDocumentReserved,
                PostHttpHeaders = o.PostHttpHeaders.ToDictionary(header => header.Key, header => header.Value)
            }).ToList()
        };
    }

    public async Task<DocumentData> GetDocumentDataAsync(long idCompany, long idDocument)
    {
        var response = await _documentClient
            .GetDocumentDataAsync(new GetDocumentDataRequest { IdCompany = idCompany, IdDocument = idDocument });

        return ToDocumentData(response.DocumentData);
    }

    public async Task<GetDocumentsForEmployeeYearResult> GetDocumentsForEmployeeYearAsync(GetDocumentsForEmployeeYearArgs args)
    {
        var response = await _documentClient
            .GetDocumentsForEmployeeYearAsync(new GetDocumentsForEmployeeYearRequest
            {
                IdCompany = args.IdCompany,
                IdEmployee = args.IdEmployee,
                Year = args.Year
            });

        // ToArray fixes the mapped list, so Documents is never a lazy query over the reply.
        return new GetDocumentsForEmployeeYearResult
        {
            Documents = response.Documents.Select(ToDocumentSearchResult).ToArray()
        };
    }

    public async Task SetDocumentViewedAsync(long idDocument, long idEmployee)
    {
        // Only the document and employee ids are sent; no company id is part of this request.
        await _documentClient
            .SetDocumentViewedAsync(new SetDocumentViewedRequest { IdDocument = idDocument, IdEmployee = idEmployee });
    }

    public async Task<ConfirmDocumentsUploadResult> ConfirmDocumentsUploadAsync(long idCompany, long? idDocumentCategory, IEnumerable<long> idDocuments)
    {
        // The single optional category applies to the whole batch of ids.
        var request = new ConfirmDocumentsUploadRequest { IdCompany = idCompany, IdDocumentCategory = idDocumentCategory };
        request.IdDocuments.AddRange(idDocuments);

        var response = await _documentClient.ConfirmDocumentsUploadAsync(request);

        // Only the flag about applying document rules is read from the reply; the confirmed
        // documents themselves are not returned.
        return new ConfirmDocumentsUploadResult { ErrorApplyingDocumentRules = response.ErrorApplyingDocumentRules };
    }

    public async Task<DocumentSearchResult[]> SearchDocumentsAsync(DocumentSearchCriteria criteria)
    {
        // Both filter enums travel as plain integers, so their numeric values must match what the
        // server expects; the year, month and ids pass unchanged.
        var response = await _documentClient
            .SearchDocumentsAsync(new SearchDocumentsRequest
            {
                IdCompany = criteria.IdCompany,
                Year = criteria.Year,
                Month = criteria.Month,
                AssignationFilter = (int)criteria.AssignationFilter,
                IdAssignedToEmployee = criteria.IdAssignedToEmployee,
                CategoryFilter = (int)criteria.CategoryFilter,
                IdCategory = criteria.IdCategory
            });

        return response.Documents.Select(ToDocumentSearchResult).ToArray();
    }

    public async Task DeleteDocumentsAsync(long idCompany, IEnumerable<long> idDocuments)
    {
        var request = new DeleteDocumentsRequest { IdCompany = idCompany };
        request.IdDocuments.AddRange(idDocuments);

        await _documentClient.DeleteDocumentsAsync(request);
    }

    /// <summary>
    /// Null year, month or category leaves that value as it is; removeDocumentCategory clears the
    /// category.
    /// </summary>
    public async Task SetDocumentsMetadataAsync(long idCompany, IEnumerable<long> idDocuments, int? year, int? month,
        long? idDocumentCategory, bool removeDocumentCategory)
    {
        // A single request carries the same metadata for every id in idDocuments.
        var request = new SetDocumentsMetadataRequest
        {
            IdCompany = idCompany,
            Year = year,
            Month = month,
            IdDocumentCategory = idDocumentCategory,
            RemoveDocumentCategory = removeDocumentCategory
        };
        request.IdDocuments.AddRange(idDocuments);

        await _documentClient.SetDocumentsMetadataAsync(request);
    }

    public async Task SaveDocumentDataAsync(DocumentData data)
    {
        // Document is always converted, while Attachment is converted only when present.
        var documentData = new DocumentDataDto
        {
            Document = data.Document.ToDto(),
            Attachment = data.Attachment?.ToDto()
        };
        // Assignments are appended after construction because the repeated field has no setter.
        documentData.Assignments.AddRange(data.Assignments.ToDtos());

        // Nothing from the reply is read; the caller's DocumentData is left exactly as it was
        // passed.
        await _documentClient.SaveDocumentDataAsync(new SaveDocumentDataRequest { DocumentData = documentData });
    }

    public async Task<string> GetDocumentDownloadUrlAsync(long idCompany, long idDocument)
    {
        var response = await _documentClient
            .GetDocumentDownloadUrlAsync(new GetDocumentDownloadUrlRequest { IdCompany = idCompany, IdDocument = idDocument });

        // The URL is returned as the server sent it; this method neither fetches nor checks it.
        return response.Url;
    }

    /// <summary>
    /// Converts a DocumentDataDto back into DocumentData; the attachment becomes null when the DTO
    /// has none.
    /// </summary>
    private static DocumentData ToDocumentData(DocumentDataDto dto) =>
        new()
        {
            Document = dto.Document.ToEntity(),
            Attachment = dto.Attachment?.ToEntity(),
            Assignments = dto.Assignments.ToEntities()
        };

    private static DocumentSearchResult ToDocumentSearchResult(DocumentSearchResultDto dto) =>
        new()
        {
            Document = dto.Document.ToEntity(),
            Attachment = dto.Attachment?.ToEntity(),
            DocumentsAssigned = dto.DocumentsAssigned.ToEntities()
        };
}
