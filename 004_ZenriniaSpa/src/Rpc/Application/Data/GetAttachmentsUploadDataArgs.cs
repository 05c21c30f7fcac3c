/*
 * Holds the inputs for requesting attachment upload data: a company, an optional category, a store
 * key, a target type and the files to upload with their names and sizes.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using System.Collections.Generic;

namespace Zenrinia.Spa.Rpc.Application.Data
{
    public class GetAttachmentsUploadDataArgs
    {
        public long IdCompany { get; set; }

        public long? IdAttachmentCategory { get; set; }

        public string AttachmentStoreKey { get; set; } = string.Empty;

        public AttachmentTargetType TargetType { get; set; }
        /// <summary>
        /// The list is get-only and starts empty, so callers add files to it and cannot replace it.
        /// </summary>
        public List<UploadFileDto> Files { get; } = new List<UploadFileDto>();
    }
}
