// Stand-in for Telerik.Documents.SpreadsheetStreaming (Telerik Document Processing): writes a workbook row by row and
// cell by cell; disposing the workbook exporter writes it to the stream as .xlsx (through DocumentFormat.OpenXml)
// or as .csv.
using Telerik.Documents.Spreadsheet.Model;

namespace Telerik.Documents.SpreadsheetStreaming;

/// <summary>
/// Each exporter appends a new column, row or cell to the one shared WorkbookData and hands back an
/// exporter over it; disposing any exporter but the workbook one does nothing.
/// </summary>
public enum SpreadDocumentFormat { Xlsx, Csv }

public enum SpreadVerticalAlignment { Top, Center, Bottom }

public class SpreadCellFormat
{
    public SpreadVerticalAlignment? VerticalAlignment { get; set; }
}

public interface IWorkbookExporter : IDisposable
{
    IWorksheetExporter CreateWorksheetExporter(string name);
}

public interface IWorksheetExporter : IDisposable
{
    IColumnExporter CreateColumnExporter();
    IRowExporter CreateRowExporter();
}

public interface IColumnExporter : IDisposable
{
    void SetWidthInPixels(double width);
}

public interface IRowExporter : IDisposable
{
    ICellExporter CreateCellExporter();
}

public interface ICellExporter : IDisposable
{
    void SetValue(string value);
    void SetValue(double value);
    void SetFormat(SpreadCellFormat format);
}

public static class SpreadExporter
{
    public static IWorkbookExporter CreateWorkbookExporter(SpreadDocumentFormat format, Stream stream)
        => new WorkbookExporter(format, stream);

    private sealed class WorkbookExporter : IWorkbookExporter
    {
        private readonly SpreadDocumentFormat _format;
        private readonly Stream _stream;
        private readonly WorkbookData _workbook = new();
        private bool _written;

        public WorkbookExporter(SpreadDocumentFormat format, Stream stream)
        {
            _format = format;
            _stream = stream;
        }

        public IWorksheetExporter CreateWorksheetExporter(string name)
        {
            var sheet = new SheetData(name);
            _workbook.Sheets.Add(sheet);
            return new WorksheetExporter(sheet);
        }

        /// <summary>
        /// Writes the buffered workbook once, on the first Dispose, so the stream stays empty until
        /// then; Telerik's streaming exporters write rows to the stream as they are exported.
        /// </summary>
        public void Dispose()
        {
            if (_written) return;
            _written = true;
            if (_format == SpreadDocumentFormat.Xlsx) XlsxWriter.Write(_workbook, _stream);
            else CsvWriter.Write(_workbook, _stream);
        }
    }

    private sealed class WorksheetExporter : IWorksheetExporter
    {
        private readonly SheetData _sheet;

        public WorksheetExporter(SheetData sheet) => _sheet = sheet;

        public IColumnExporter CreateColumnExporter()
        {
            var column = new ColumnData();
            _sheet.Columns.Add(column);
            return new ColumnExporter(column);
        }

        public IRowExporter CreateRowExporter()
        {
            var row = new List<CellData>();
            _sheet.Rows.Add(row);
            return new RowExporter(row);
        }

        public void Dispose()
        {
        }
    }

    private sealed class ColumnExporter : IColumnExporter
    {
        private readonly ColumnData _column;

        public ColumnExporter(ColumnData column) => _column = column;

        public void SetWidthInPixels(double width) => _column.WidthInPixels = width;

        public void Dispose()
        {
        }
    }

    private sealed class RowExporter : IRowExporter
    {
        private readonly List<CellData> _row;

        public RowExporter(List<CellData> row) => _row = row;

        public ICellExporter CreateCellExporter()
        {
            var cell = new CellData();
            _row.Add(cell);
            return new CellExporter(cell);
        }

        public void Dispose()
        {
        }
    }

    private sealed class CellExporter : ICellExporter
    {
        private readonly CellData _cell;

        public CellExporter(CellData cell) => _cell = cell;

        public void SetValue(string value) => _cell.Value = value;

        public void SetValue(double value) => _cell.Value = value;

        public void SetFormat(SpreadCellFormat format) => _cell.VerticalAlignment = format.VerticalAlignment;

        public void Dispose()
        {
        }
    }
}
