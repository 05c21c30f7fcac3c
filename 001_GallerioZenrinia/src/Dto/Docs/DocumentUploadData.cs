/*
 * Upload payloads: UploadDataDTO groups documents under one post URI, each with its source file
 * name, reserved document id and HTTP headers. FileToUploadDTO gives a file name and size.
 */
using System.Collections.Generic;

namespace Gallerio.Zenrinia.Dto.Docs
{
    public class DocumentUploadData
    {
        public string SourceFileName { get; set; } = null!;
        public long IdDocumentReserved { get; set; }
        public Dictionary<string, string> PostHttpHeaders { get; set; } = null!;
    }

    public class FileToUploadDTO
    {
        public string Name { get; set; } = null!;
        public long Size { get; set; }
    }
    public class UploadDataDTO
    {
        public List<DocumentUploadData> Documents { get; set; } = null!;
        public string PostUri { get; set; } = null!;
    }
}
