using Gallerio.Zenrinia.DomainModel.Application;
using System.Collections.Generic;

namespace Zenrinia.Spa.Rpc.Application.Data
{
    /// <summary>
    /// Informacion que necesita el navegador para realizar el post del contenido de un fichero sin pasar por el restportal
    /// </summary>
    public class AttachmentUploadData
    {
        public Attachment? AttachmentCandidate { get; set; }

        public string FileName { get; set; } = string.Empty;

        /// <summary>
        /// Http headers to be added to the http post
        /// </summary>
        public Dictionary<string, string> PostHttpHeaders { get; } = new Dictionary<string, string>();
    }
}
