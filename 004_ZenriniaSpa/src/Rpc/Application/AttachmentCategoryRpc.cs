/*
 * Passes attachment category calls from the Spa to the generated gRPC client. Each method builds
 * one protobuf request, awaits a single call and turns the reply into domain entities or a
 * DbDeleteResult. The injected client is the only state, so the methods can be called in any
 * order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.DomainModel.Metadata;
using Zenrinia.Grpc.Services.Application.Attachment;
using Zenrinia.Grpc.Shared.Extensions.Model.Application;

namespace Zenrinia.Spa.Rpc.Application
{
    /// <summary>
    /// Thin wrapper over the attachment category gRPC client. Call failures propagate as
    /// RpcException; a refused delete comes back in the DbDeleteResult.
    /// </summary>
    public class AttachmentCategoryRpc : IAttachmentCategoryRpc
    {
        private readonly AttachmentCategoryGrpcService.AttachmentCategoryGrpcServiceClient _attachmentCategoryClient;

        public AttachmentCategoryRpc(
            AttachmentCategoryGrpcService.AttachmentCategoryGrpcServiceClient attachmentCategoryClient)
        {
            _attachmentCategoryClient = attachmentCategoryClient;
        }

        public async Task<DbDeleteResult> DeleteAttachmentCategoryAsync(long idAttachmentCategory)
        {
            // Only the id is sent. When the server refuses, its reason comes back in Message, not
            // as an exception.
            var response = await _attachmentCategoryClient
                .DeleteAttachmentCategoryAsync(new DeleteAttachmentCategoryRequest { Id = idAttachmentCategory });

            return new DbDeleteResult { Success = response.Success, Message = response.Message };
        }

        public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Application.AttachmentCategory>> GetAttachmentCategoriesAsync(
            long idCompaniesGroup)
        {
            var response = await _attachmentCategoryClient
                .GetAttachmentCategoriesAsync(new GetAttachmentCategoriesRequest { IdCompaniesGroup = idCompaniesGroup });

            // AttachmentCategories is a protobuf repeated field, which is never null, so an empty
            // group reaches ToEntities without a null check.
            return response.AttachmentCategories.ToEntities();
        }

        public async Task<Gallerio.Zenrinia.DomainModel.Application.AttachmentCategory> SaveAttachmentCategoryAsync(
            Gallerio.Zenrinia.DomainModel.Application.AttachmentCategory attachmentCategory)
        {
            var response = await _attachmentCategoryClient
                .SaveAttachmentCategoryAsync(new SaveAttachmentCategoryRequest { AttachmentCategory = attachmentCategory.ToDto() });

            // Ids set on save are read from the returned entity.
            return response.AttachmentCategory.ToEntity();
        }
    }
}
