namespace Zenrinia.Spa.Rpc.Export.AttendanceFileExport.Data;

/// <summary>
/// Ticket of the prepared Excel file, used to download it.
/// </summary>
public class CreateEmployeesTimesPlanningExcelFileResult
{
    public string Ticket { get; set; }
}
