/*
 * Describes one file to upload by name and size; the name starts empty.
 */
namespace Zenrinia.Spa.Rpc.Application.Data
{
    public class UploadFileDto
    {
        public string FileName { get; set; } = string.Empty;

        public long FileSize { get; set; }
    }
}
