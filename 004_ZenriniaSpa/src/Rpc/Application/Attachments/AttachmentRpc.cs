/*
 * Wraps the attachment gRPC client: each method copies its arguments into a request message,
 * awaits the matching client call and maps the reply back into domain types through the shared
 * ToEntity, ToEntities and ToDto extensions. The injected client is the only state, so calls share
 * nothing else. Domain AttachmentTargetType values are cast to the gRPC enum by number, which ties
 * the numeric values of the two enums together. Upload preparation returns one post URI for the
 * batch plus headers and a candidate attachment for each file.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Grpc.Services.Application.Attachment;
using Zenrinia.Spa.Rpc.Application.Data;
using Zenrinia.Grpc.Shared.Extensions.Model.Application;

namespace Zenrinia.Spa.Rpc.Application.Attachments
{
   public class AttachmentRpc : IAttachmentRpc
   {
      /// <summary>
      /// Set once in the constructor and used by every call.
      /// </summary>
      private readonly AttachmentGrpcService.AttachmentGrpcServiceClient _attachmentClient;

      public AttachmentRpc(AttachmentGrpcService.AttachmentGrpcServiceClient attachmentClient)
         => _attachmentClient = attachmentClient;

      public async Task DeleteAttachmentAsync(long idAttachment)
      {
         // The reply carries nothing that is read here, so success only means that the awaited
         // call did not throw.
         var request = new DeleteAttachmentRequest { IdAttachment = idAttachment };
         await _attachmentClient.DeleteAttachmentAsync(request);
      }

      public async Task<string> GetAttachmentDownloadUrlAsync(long idAttachment)
      {
         var request = new GetAttachmentDownloadUrlRequest
         {
            IdAttachment = idAttachment
         };

         var response = await _attachmentClient.GetAttachmentDownloadUrlAsync(request);
         // The URL string is passed on as received, with no check for an empty value.
         return response.DownloadUrl;
      }

      public async Task<string> GetAttachmentDownloadUrlByStoreKeyAsync(long idCompany, string storeKey, AttachmentTargetType targetType)
      {
         // The cast maps by underlying number, so a domain value of 2 becomes the gRPC member
         // numbered 2, and both enum definitions must stay aligned.
         var request = new GetAttachmentDownloadUrlByStoreKeyRequest
         {
            IdCompany = idCompany,
            StoreKey = storeKey,
            TargetType = (Zenrinia.Grpc.Model.Application.AttachmentTargetType)targetType
         };

         var response = await _attachmentClient.GetAttachmentDownloadUrlByStoreKeyAsync(request);
         return response.DownloadUrl;
      }

      public async Task<IEnumerable<Attachment>> GetAttachmentsByStoreKeyAndTargetTypeAsync(long idCompany, string storeKey, AttachmentTargetType targetType)
      {
         var request = new GetAttachmentsByStoreKeyAndTargetTypeRequest
         {
            IdCompany = idCompany,
            StoreKey = storeKey,
            TargetType = (Zenrinia.Grpc.Model.Application.AttachmentTargetType)targetType
         };

         var response = await _attachmentClient.GetAttachmentsByStoreKeyAndTargetTypeAsync(request);
         // Turning the repeated attachments field into domain entities is left to the shared
         // extension.
         return response.Attachments.ToEntities();
      }

      public async Task<Attachment> SaveAttachmentAsync(Attachment entity)
      {
         var request = new SaveAttachmentRequest
         {
            Attachment = entity.ToDto()
         };

         var response = await _attachmentClient.SaveAttachmentAsync(request);
         // The method returns the attachment from the reply, not the entity passed in, so any
         // values the server sets appear only in the returned object.
         return response.Attachment.ToEntity();
      }

      public async Task<GetAttachmentsUploadDataResult> GetAttachmentsUploadDataAsync(GetAttachmentsUploadDataArgs args)
      {
         var request = new GetAttachmentsUploadDataRequest
         {
            AttachmentStoreKey = args.AttachmentStoreKey,
            IdAttachmentCategory = args.IdAttachmentCategory,
            IdCompany = args.IdCompany,
            TargetType = (Zenrinia.Grpc.Model.Application.AttachmentTargetType)args.TargetType
         };

         // Each file adds one name and size entry; an empty Files collection sends a request with
         // no file entries.
         foreach (var file in args.Files)
         {
            request.Files.Add(new AttachmentFileInfoDto
            {
               FileName = file.FileName,
               FileSize = file.FileSize
            });
         }

         var response = await _attachmentClient.GetAttachmentsUploadDataAsync(request);
         // PostUri is a single value for the whole batch, while headers and candidates are set per
         // file below.
         var result = new GetAttachmentsUploadDataResult() 
         { 
            PostUri = response.PostUri,
         };

         // Builds one AttachmentUploadData for each reply entry, in reply order.
         foreach (var uploadInfo in response.UploadAttachmentsInfo)
         {
            var attachmetUpload = new AttachmentUploadData()
            {
               AttachmentCandidate = uploadInfo.AttachmentCandidate.ToEntity(),
               FileName = uploadInfo.FileName,
            };

            // Headers are copied pair by pair from the reply map.
            foreach (var kvp in uploadInfo.PostHttpHeaders)
               attachmetUpload.PostHttpHeaders.Add(kvp.Key, kvp.Value);

            result.AttachmentsData.Add(attachmetUpload);
         }

         return result;
      }

      public async Task DeleteSingleAttachmentByStoreKeyAndTargetTypeAsync(long idCompany, string storeKey, AttachmentTargetType targetType)
      {
         // The record is found by company, store key and target type rather than by id, and as
         // with delete by id, the reply is ignored.
         var request = new DeleteSingleAttachmentByStoreKeyAndTargetTypeRequest()
         {
            IdCompany = idCompany,
            StoreKey = storeKey,
            TargetType = (Zenrinia.Grpc.Model.Application.AttachmentTargetType)targetType
         };

         await _attachmentClient.DeleteSingleAttachmentByStoreKeyAndTargetTypeAsync(request);
      }
   }
}
