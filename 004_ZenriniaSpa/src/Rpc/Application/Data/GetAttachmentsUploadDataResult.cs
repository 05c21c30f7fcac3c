using System.Collections.Generic;

namespace Zenrinia.Spa.Rpc.Application.Data
{
    /// <summary>
    /// Result of the GetAttachmentsUploadData operation.
    /// The client will use this to perform the uploads.
    /// </summary>
    public class GetAttachmentsUploadDataResult
    {
        public GetAttachmentsUploadDataResult()
        {
            AttachmentsData = new List<AttachmentUploadData>();
        }

        public string PostUri { get; set; } = string.Empty;

        /// <summary>
        /// Get-only and created in the constructor, so it is never null; callers add items, not
        /// replace the list.
        /// </summary>
        public List<AttachmentUploadData> AttachmentsData { get; }

    }
}
