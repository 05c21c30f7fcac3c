/*
 * Declares one asynchronous export operation whose whole input is an ExportFileArgs value;
 * awaiting the returned Task is how a caller learns that the export finished or failed.
 */
using System.Threading.Tasks;
using Telerik.Blazor.Components.Grid;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;
using Telerik.Documents.Spreadsheet.Model;
using Telerik.Documents.Spreadsheet.Model.DataValidation;
using Telerik.Documents.Spreadsheet.Model.Drawing;
using Telerik.Documents.SpreadsheetStreaming;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Services.Application;

public interface IDataGridExportService {
    Task ExportFileAsync(ExportFileArgs args);
}
