/*
 * Declares asynchronous list, get, delete and save operations for document categories. Categories
 * are listed per company, and get and delete take the category id.
 */
using Gallerio.Zenrinia.DomainModel.Docs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Docs.DocumentCategories;

public interface IDocumentCategoryRpc
{
    Task<IEnumerable<DocumentCategory2>> GetDocumentCategoriesAsync(long idCompany);
    Task<DocumentCategory2> GetDocumentCategoryAsync(long id);
    Task DeleteDocumentCategoryAsync(long id);
    Task<DocumentCategory2> SaveDocumentCategoryAsync(DocumentCategory2 entity);
}
