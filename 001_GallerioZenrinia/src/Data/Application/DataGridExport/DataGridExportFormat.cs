namespace Gallerio.Zenrinia.Data.Application.DataGridExport
{
    /// <summary>
    /// Formats to which a report or query can be exported
    /// </summary>
    public enum DataGridExportFormat
    {
        /// <summary>
        /// Comma Separated File
        /// </summary>
        Csv,
        /// <summary>
        /// Excel file with XLSX extension
        /// </summary>
        ExcelXlsx,
        /// <summary>
        /// Pdf format file
        /// </summary>
        Pdf,
        /// <summary>
        /// Data to be shown in html format
        /// </summary>
        HtmlPrint
    }
}
