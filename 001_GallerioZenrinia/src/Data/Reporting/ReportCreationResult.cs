/*
 * Returned after a report is created: its id, if any, and whether it runs as a printing task.
 */
namespace Gallerio.Zenrinia.Data.Reporting
{
    public class ReportCreationResult
    {
        public string? ReportId { get; set; }
        public bool CreateAsPrintingTask { get; set; }
    }
}
