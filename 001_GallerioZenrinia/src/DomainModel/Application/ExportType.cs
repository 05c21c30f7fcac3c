/*
 * Names the kinds of data export, numbered by position from PayFile as 0 to PlanningForAttendance
 * as 5.
 */
namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Kinds of data exports
    /// </summary>
    public enum ExportType
    {
        PayFile,
        AccessConfigurationFilesOnFTP,
        AbsencePlanToExcel,
        WeeklyCustomReportToExcel,
        PlanningToExcel,
        PlanningForAttendance
    }
}
