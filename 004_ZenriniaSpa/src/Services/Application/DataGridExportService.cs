/*
 * Turns grid rows into a CSV or XLSX file and hands it to the browser through JS interop.
 * ExportFileAsync chooses the format and extension and builds a timestamped file name. ExportFile
 * then writes the workbook into a memory stream with Telerik's streaming exporter: column widths
 * first, then a header row of titles, then one row per data item. Only visible columns with
 * non-blank titles are exported. PopulateCell takes each cell's value either from a reflected
 * property matched by field name or, for ExpandoObject items, from a content generator or a
 * dictionary lookup, and writes it typed by its runtime type.
 */
using System.Dynamic;
using System.Reflection;

using Gallerio.Zenrinia.Data.Application.DataGridExport;
using Gallerio.Zenrinia.Metadata;

using Telerik.Documents.SpreadsheetStreaming;

using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Grid;

namespace Zenrinia.Spa.Services.Application;

public class DataGridExportService : IDataGridExportService
{
    private readonly ICommonsJsInterop _jsInterop;

    public DataGridExportService(ICommonsJsInterop jsInterop)
    {
        _jsInterop = jsInterop;
    }

    public async Task ExportFileAsync(ExportFileArgs args)
    {
        // Only spaces are replaced, e.g. "Open Items" becomes "open-items"; the timestamp and the
        // extension are appended after it.
        var fileName = args.FileNameBase.ToLower().Replace(' ', '-');
        // The invariant culture keeps the digits and separators of the timestamp the same for
        // every user culture.
        fileName += "_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm", System.Globalization.CultureInfo.InvariantCulture);

        var mStream = new MemoryStream();

        try
        {
            // This initial value is always overwritten by the switch; an unsupported format throws
            // before any export work is done.
            var spreadDocumentFormat = SpreadDocumentFormat.Csv;
            var fileExtension = string.Empty;

            switch (args.ExportFormat)
            {
                case DataGridExportFormat.Csv:
                    fileExtension = ".csv";
                    spreadDocumentFormat = SpreadDocumentFormat.Csv;
                    break;
                case DataGridExportFormat.ExcelXlsx:
                    fileExtension = ".xlsx";
                    spreadDocumentFormat = SpreadDocumentFormat.Xlsx;
                    break;
                default:
                    throw new NotImplementedException();
            }

            fileName += fileExtension;

            // ExportFile disposes its exporters before it returns, so the workbook is complete in
            // the stream before the stream is rewound for reading.
            ExportFile(mStream, spreadDocumentFormat, args);

            // Rewinds the stream so the download reads the file from its start; the finally block
            // disposes the stream only after the awaited download finishes.
            mStream.Position = 0;

            await _jsInterop.DownloadFileFromStreamAsync(fileName, mStream);
        }
        finally
        {
            mStream?.Dispose();
        }
    }

    //
    // - Private
    //

    private static PropertyInfo?[] GetPropertyAccessors(GridColumnDefinition[] cols, object? dataItemModel)
    {
        // Properties come from the first item only, so every item is treated as having its shape;
        // with no items every accessor stays null.
        var props = Array.Empty<PropertyInfo>();

        if (dataItemModel != null)
            props = UtilReflection.GetPublicProperties(dataItemModel);

        // Same filter as in ExportFile, so result slots line up index by index with the exported
        // columns; on the already filtered columns passed in, it changes nothing.
        var itemsToWalk = cols
            .Where(o => o.Visible && !string.IsNullOrWhiteSpace(o.Title))
            .ToArray();

        var result = new PropertyInfo?[itemsToWalk.Length];

        var walkIndex = -1;

        foreach (var col in itemsToWalk)
        {
            walkIndex++;

            // Matches the column's Field against property names ignoring case and takes the first
            // match; no match leaves a null slot, and that column's cells stay empty for
            // non-expando items.
            var foundProp = props
                .Where(o => o != null &&
                            o.Name.Equals(col.Field, StringComparison.InvariantCultureIgnoreCase))
                .FirstOrDefault();

            result[walkIndex] = foundProp;
        }

        return result;
    }

    /// <summary>
    /// Writes one cell and leaves it empty when there is no cell exporter, no accessor for a
    /// non-expando item, or a null value.
    /// </summary>
    private static void PopulateCell(ICellExporter? cell, PropertyInfo? propertyAccessor,
        GridColumnDefinition col, object dataItem, bool isExpandoObject)
    {
        if (cell == null)
            return;

        if (propertyAccessor == null && !isExpandoObject)
            return;

        object? val = null;

        if (isExpandoObject)
        {
            // For expando items a content generator takes precedence over the field lookup; a
            // missing key leaves the value null and the cell empty.
            if (col.ContentGenerator != null)
            {
                val = col.ContentGenerator(dataItem);
            }
            else if ((dataItem as IDictionary<string, object>)?.TryGetValue(col.Field, out var v) ?? false)
            {
                val = v;
            }
        }
        else { val = propertyAccessor?.GetValue(dataItem, null); }

        if (val == null)
            return;

        var m = val as string;
        if (m != null)
        {
            cell.SetValue(m);
            return;
        }

        if (val is int)
        {
            var intValue = (int)val;
            cell.SetValue(intValue);
            return;
        }

        if (val is long)
        {
            var longValue = (long)val;
            cell.SetValue(longValue);
            return;
        }

        // Decimals are stored as double, so values with more significant digits than a double
        // holds are rounded.
        if (val is decimal)
        {
            var decValue = (decimal)val;
            cell.SetValue((double)decValue);
            return;
        }

        if (val is DateTime)
        {
            var dateValue = (DateTime)val;
            // Dates become text in the current culture's short patterns, chosen by the column
            // type: Date gives the date only, Time gives the time only, and anything else gives
            // both separated by a space.
            if (col.FieldDataType == FieldDataType.Date)
                cell.SetValue(dateValue.ToShortDateString());
            else if (col.FieldDataType == FieldDataType.Time)
                cell.SetValue(dateValue.ToShortTimeString());
            else
                cell.SetValue(dateValue.ToShortDateString() + " " + dateValue.ToShortTimeString());
            return;
        }

        if (val is bool)
        {
            var boolValue = (bool)val;
            // Booleans become the localized yes/no strings rather than true/false.
            cell.SetValue(boolValue ? AppStrings.Commons_Yes : AppStrings.Commons_No);
            return;
        }

        // Any other type, such as double or an enum, falls back to ToString.
        cell.SetValue(val.ToString());
    }

    private static void ExportFile(Stream stream,
        SpreadDocumentFormat format, ExportFileArgs args)
    {
        // ----------------
        // - Init
        //
        var dataItemsArray = args.DataItems.ToArray();
        // Only visible columns with a non-blank title are exported, in their given order.
        var colDefinitions = args.GridColumns
            .Where(o => o.Visible && !string.IsNullOrWhiteSpace(o.Title))
            .ToArray();

        // Non è ottimale ciclare le righe e le colonne due volte ma va bene così per semplicità
        //
        var propsAccessors = GetPropertyAccessors(colDefinitions, dataItemsArray.FirstOrDefault());

        // The exporter writes sequentially into the stream, so the column, header and data row
        // sections are emitted in that order. The using declarations dispose the exporters in
        // reverse order when the method returns.
        using var spreadExporter = SpreadExporter.CreateWorkbookExporter(format, stream);

        var worksheetName = AppStrings.AsGridBase_ExportedData;

        using var worksheetExporter = spreadExporter.CreateWorksheetExporter(worksheetName);

        // ----------------
        // - Columns
        //
        foreach (var col in colDefinitions)
        {
            using var currentColumn = worksheetExporter.CreateColumnExporter();
            var colWidth = UtilHtml.ParsePixelWidth(col.Width);
            // A width that yields 0 falls back to 80 pixels.
            if (colWidth == 0)
                colWidth = 80; 

            currentColumn.SetWidthInPixels(colWidth);
        }

        // ----------------
        // - Headers
        //
        using (var firstRowExporter = worksheetExporter.CreateRowExporter())
        {
            foreach (var col in colDefinitions)
            {
                using var headerCell = firstRowExporter.CreateCellExporter();

                headerCell.SetValue(col.Title);
                headerCell.SetFormat(new SpreadCellFormat
                {
                    VerticalAlignment = SpreadVerticalAlignment.Center
                });
            }
        }

        // ----------------
        // - Items
        //
        var isItemsEO = false;
        
        // Expando handling is decided from the exact type of the first item and then applied to
        // every row.
        if (dataItemsArray.Any())
            isItemsEO = dataItemsArray.First().GetType().Equals(typeof(ExpandoObject));

        // Di riga in riga
        var rowIndex = 0;

        foreach (var item in args.DataItems)
        {
            rowIndex++;

            using var itemRowExporter = worksheetExporter.CreateRowExporter();

            // Di cella in cella
            var cellIndex = -1;

            foreach (var col in colDefinitions)
            {
                cellIndex++;

                using var itemCell = itemRowExporter.CreateCellExporter();

                // cellIndex stays in step with propsAccessors because both follow the same
                // filtered column order.
                var propAccessor = propsAccessors[cellIndex];

                PopulateCell(itemCell, propAccessor, col, item, isItemsEO);
            }
        }
    }
}

/// <summary>
/// The defaults give an empty file name base and empty item and column collections, never null.
/// </summary>
public class ExportFileArgs
{
    public DataGridExportFormat ExportFormat { get; set; }
    public string FileNameBase { get; set; } = string.Empty;
    public IEnumerable<object> DataItems { get; set; } = Array.Empty<object>();
    public IEnumerable<GridColumnDefinition> GridColumns { get; set; } = Array.Empty<GridColumnDefinition>(); 
}
