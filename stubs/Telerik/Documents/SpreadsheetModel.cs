// Part of the Telerik Document Processing stand-in (namespace Telerik.Documents.Spreadsheet.Model, which part 004
// imports): the workbook the streaming exporters fill, and its .xlsx and .csv writers.
using System.Globalization;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Telerik.Documents.Spreadsheet.Model.DataValidation;
using Telerik.Documents.Spreadsheet.Model.Drawing;
using Telerik.Documents.SpreadsheetStreaming;
using OpenXmlSheetData = DocumentFormat.OpenXml.Spreadsheet.SheetData;

namespace Telerik.Documents.Spreadsheet.Model;

/// <summary>
/// Keeps the exported workbook in memory as a list of sheets, each with its column widths and rows
/// of string, number or empty cells, and turns it into bytes only at the end. XlsxWriter emits one
/// OpenXML part per sheet, with inline strings and a style table that holds nothing but vertical
/// alignment, while CsvWriter writes the first sheet alone.
/// </summary>
internal sealed class WorkbookData
{
    public List<SheetData> Sheets { get; } = new();
}

internal sealed class SheetData
{
    public SheetData(string name) => Name = name;

    public string Name { get; }
    public List<ColumnData> Columns { get; } = new();
    public List<List<CellData>> Rows { get; } = new();
}

internal sealed class ColumnData
{
    public double? WidthInPixels { get; set; }
}

internal sealed class CellData
{
    /// <summary>A string or a double; null leaves the cell empty.</summary>
    public object? Value { get; set; }
    public SpreadVerticalAlignment? VerticalAlignment { get; set; }
}

internal static class XlsxWriter
{
    public static void Write(WorkbookData workbook, Stream stream)
    {
        using var document = SpreadsheetDocument.Create(stream, SpreadsheetDocumentType.Workbook);
        var workbookPart = document.AddWorkbookPart();
        workbookPart.Workbook = new Workbook();
        var stylesPart = workbookPart.AddNewPart<WorkbookStylesPart>();
        stylesPart.Stylesheet = Styles();
        var sheets = workbookPart.Workbook.AppendChild(new Sheets());
        var usedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        uint sheetId = 0;
        foreach (var sheet in workbook.Sheets)
        {
            var worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
            var worksheet = new Worksheet();
            if (sheet.Columns.Any(column => column.WidthInPixels.HasValue))
            {
                var columns = new Columns();
                uint index = 0;
                foreach (var column in sheet.Columns)
                {
                    index++;
                    if (!column.WidthInPixels.HasValue) continue;
                    columns.Append(new Column
                    {
                        Min = index,
                        Max = index,
                        Width = PixelWidth.ToCharacterWidth(column.WidthInPixels.Value),
                        CustomWidth = true
                    });
                }
                worksheet.Append(columns);
            }
            var data = new OpenXmlSheetData();
            uint rowIndex = 0;
            foreach (var row in sheet.Rows)
            {
                rowIndex++;
                var xmlRow = new Row { RowIndex = rowIndex };
                var columnIndex = 0;
                foreach (var cell in row)
                {
                    columnIndex++;
                    var xmlCell = new Cell { CellReference = ColumnName(columnIndex) + rowIndex.ToString(CultureInfo.InvariantCulture) };
                    if (cell.VerticalAlignment.HasValue) xmlCell.StyleIndex = (uint)(1 + (int)cell.VerticalAlignment.Value);
                    switch (cell.Value)
                    {
                        case double number:
                            xmlCell.DataType = CellValues.Number;
                            xmlCell.CellValue = new CellValue(number.ToString("R", CultureInfo.InvariantCulture));
                            break;
                        case string text:
                            xmlCell.DataType = CellValues.InlineString;
                            xmlCell.InlineString = new InlineString(new Text(text) { Space = SpaceProcessingModeValues.Preserve });
                            break;
                    }
                    xmlRow.Append(xmlCell);
                }
                data.Append(xmlRow);
            }
            worksheet.Append(data);
            worksheetPart.Worksheet = worksheet;
            sheets.Append(new Sheet
            {
                Id = workbookPart.GetIdOfPart(worksheetPart),
                SheetId = ++sheetId,
                Name = SheetNameRules.Valid(sheet.Name, usedNames)
            });
        }
        workbookPart.Workbook.Save();
    }

    /// <summary>Style 0 is the default; styles 1-3 align the cell to the top, centre and bottom.</summary>
    private static Stylesheet Styles() => new(
        new Fonts(new Font()) { Count = 1 },
        new Fills(new Fill(new PatternFill { PatternType = PatternValues.None }),
            new Fill(new PatternFill { PatternType = PatternValues.Gray125 })) { Count = 2 },
        new Borders(new Border()) { Count = 1 },
        new CellStyleFormats(new CellFormat()) { Count = 1 },
        new CellFormats(
            new CellFormat(),
            new CellFormat(new Alignment { Vertical = VerticalAlignmentValues.Top }) { ApplyAlignment = true },
            new CellFormat(new Alignment { Vertical = VerticalAlignmentValues.Center }) { ApplyAlignment = true },
            new CellFormat(new Alignment { Vertical = VerticalAlignmentValues.Bottom }) { ApplyAlignment = true }) { Count = 4 });

    private static string ColumnName(int index)
    {
        var name = string.Empty;
        for (; index > 0; index = (index - 1) / 26) name = (char)('A' + (index - 1) % 26) + name;
        return name;
    }
}

internal static class CsvWriter
{
    /// <summary>Comma-separated rows of the first sheet (UTF-8); texts holding a comma, quote or line break are quoted.</summary>
    public static void Write(WorkbookData workbook, Stream stream)
    {
        using var writer = new StreamWriter(stream, new UTF8Encoding(true), 4096, leaveOpen: true);
        foreach (var row in workbook.Sheets.FirstOrDefault()?.Rows ?? new List<List<CellData>>())
        {
            writer.Write(string.Join(",", row.Select(cell => cell.Value switch
            {
                double number => number.ToString("R", CultureInfo.InvariantCulture),
                string text when text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 => "\"" + text.Replace("\"", "\"\"") + "\"",
                string text => text,
                _ => string.Empty
            })));
            writer.Write("\r\n");
        }
    }
}
