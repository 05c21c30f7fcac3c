/*
 * Export choices of the grid menu: CSV, XLSX, PDF or HTML print.
 */
using JetBrains.Annotations;

namespace Zenrinia.Spa.Views.Bases.Grid {
    [PublicAPI]
    internal enum GridBaseExportMenuItemType {
        Csv,
        ExcelXlsx,
        Pdf,
        HtmlPrint
    }
}
