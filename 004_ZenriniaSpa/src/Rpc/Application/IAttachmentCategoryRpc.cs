/*
 * Declares attachment category calls scoped to a companies group: listing, saving, and deleting by
 * id. Unlike the void deletes elsewhere, this delete returns a DbDeleteResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.DomainModel.Metadata;
using Zenrinia.Grpc.Shared;

namespace Zenrinia.Spa.Rpc.Application
{
    public interface IAttachmentCategoryRpc
    {
        Task<DbDeleteResult> DeleteAttachmentCategoryAsync(long idAttachmentCategory);

        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Application.AttachmentCategory>> GetAttachmentCategoriesAsync(
            long idCompaniesGroup);

        Task<Gallerio.Zenrinia.DomainModel.Application.AttachmentCategory> SaveAttachmentCategoryAsync(
            Gallerio.Zenrinia.DomainModel.Application.AttachmentCategory attachmentCategory);
    }
}
