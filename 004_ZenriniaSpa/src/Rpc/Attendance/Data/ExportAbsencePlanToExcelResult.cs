namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// Ticket of the prepared Excel file, used to download it.
/// </summary>
public class ExportAbsencePlanToExcelResult
{
    public string Ticket { get; set; }
}
