using System.Collections.Generic;

namespace Zenrinia.Spa.Rpc.HR.Data;

/// <summary>
/// The ticket of the exported file, or the problems that prevented the export.
/// </summary>
public class ExportPaymentBatchToXmlResult
{
    public IEnumerable<string> Errors { get; set; } = new List<string>();

    public string Ticket { get; set; } = string.Empty;
}
