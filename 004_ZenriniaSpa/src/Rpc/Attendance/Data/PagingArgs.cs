namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// Page to read. The default, PageSize 0, reads everything in one page.
/// </summary>
public class PagingArgs
{
    public int PageIndex { get; set; }

    public int PageSize { get; set; }
}
