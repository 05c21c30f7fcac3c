namespace Gallerio.Zenrinia.Util.Application
{

    /// <summary>
    /// Result of exported file
    /// </summary>
    public class FileExportResult
    {
        /// <summary>
        /// Both members default to empty values and are never null.
        /// </summary>
        public string FileName { get; set; } = string.Empty;
        public byte[] FileContent { get; set; } = Array.Empty<byte>();
    }
}
