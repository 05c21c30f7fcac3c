/*
 * Declares the asynchronous document operations: creating upload data for a set of files,
 * confirming uploads, searching, reading and saving document data, setting metadata, marking a
 * document viewed by an employee, deleting, and getting a download URL. Six of the ten calls take
 * the company id explicitly next to the document ids.
 */
using Gallerio.Zenrinia.Data.Docs;
using Gallerio.Zenrinia.Dto.Docs;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.Docs.Data;
using Zenrinia.Spa.Rpc.Docs.Document.Data;

namespace Zenrinia.Spa.Rpc.Docs.Document;

public interface IDocumentRpc
{
    Task<UploadDataDTO> CreateDocumentsUploadDataAsync(long idCompany, IEnumerable<FileToUploadDTO> filesToUpload);
    Task<DocumentData> GetDocumentDataAsync(long idCompany, long idDocument);
    Task<GetDocumentsForEmployeeYearResult> GetDocumentsForEmployeeYearAsync(GetDocumentsForEmployeeYearArgs args);
    Task SetDocumentViewedAsync(long idDocument, long idEmployee);
    Task<ConfirmDocumentsUploadResult> ConfirmDocumentsUploadAsync(long idCompany, long? idDocumentCategory, IEnumerable<long> idDocuments);
    Task<DocumentSearchResult[]> SearchDocumentsAsync(DocumentSearchCriteria criteria);
    Task DeleteDocumentsAsync(long idCompany, IEnumerable<long> idDocuments);
    /// <summary>
    /// Year, month and category id are all nullable, and removeDocumentCategory is passed as a
    /// separate flag beside the nullable category id.
    /// </summary>
    Task SetDocumentsMetadataAsync(long idCompany, IEnumerable<long> idDocuments, int? year, int? month, long? idDocumentCategory, bool removeDocumentCategory);
    Task SaveDocumentDataAsync(DocumentData data);
    /// <summary>
    /// Returns only a URL string, not the document content.
    /// </summary>
    Task<string> GetDocumentDownloadUrlAsync(long idCompany, long idDocument);
}
