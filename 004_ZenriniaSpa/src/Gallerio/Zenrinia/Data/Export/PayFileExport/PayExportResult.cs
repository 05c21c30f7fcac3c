namespace Gallerio.Zenrinia.Data.Export.PayFileExport
{
    /// <summary>
    /// The exported pay file, or, for an export run as a process task, only whether the task was
    /// cancelled. Anomalies found in the exported working days are counted either way.
    /// </summary>
    public class PayExportResult
    {
        public string FileName { get; set; }

        public byte[] FileContent { get; set; } = System.Array.Empty<byte>();

        public bool IsZipFile { get; set; }

        public int WorkingDaysAnomaliesFound { get; set; }

        public bool ExportTaskCancelled { get; set; }
    }
}
