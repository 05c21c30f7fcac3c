/*
 * Creates the JavaScript-backed objects that views use: grids built from column definitions, drop
 * zones bound to a file input, and uploaders that take a URL, headers and a reference id. Every
 * factory method here is asynchronous except the generic grid helper, which is built synchronously
 * from JsGridSettings.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Spa.Services.JsInterop.Bases.Grid;
using Zenrinia.Spa.Services.JsInterop.Util.Upload;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Services.JsInterop;

public interface IJsInteropObjectsFactoryService {
    //  0.- Boot
    Task BootstrapMainModuleAsync();

    //  1.- Grid
    Task<AsGridInteropInstance> CreateGridAsync(string gridId, string idElement, IEnumerable<GridColumnDefinition> columnDefinitions);

    // 1.1.- List management helpers
    JsGridHelper<T> CreateGridHelper<T>(JsGridSettings jsGridSettings);

    //  2.- File DropZones
    Task<FileDropZoneInteropInstance> CreateFileDropZoneAsync(string dropZoneId, string inputFileId);

    //  FileUploader
    Task<FileUploaderInteropInstance> CreateUploaderAsync(string inputFileId, int fileIndex, string url, string fileName,
        Dictionary<string, string> headers, string referenceId);
}
