using Microsoft.JSInterop;
using Zenrinia.Spa.Services.JsInterop.Bases.Grid;
using Zenrinia.Spa.Services.JsInterop.Util.Upload;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Services.JsInterop;

/// <summary>
/// Nos permite instanciar objetos que requieren paso Blazor -> JS/TS -> JS/TS -> Blazor.
/// </summary>
/// <remarks>
/// Esta clase sigue el patrón "Factory". Está pensado para ser empleado antes de los eventos de renderizado en Blazor, o por ejemplo dentro del método OnAfterRenderAsync().
/// 
/// Soy consciente de que tendrá un acoplamiento excesivo -> fat class. Posiblemente en un futuro es más
/// conveniente convertirlo en una suerte de clases de factorías.
/// </remarks>
public class JsInteropObjectsFactoryService : IJsInteropObjectsFactoryService
{
    #region  Fields

    private readonly IModuleImporterInteropService _moduleImporter;

    private IJSObjectReference? _gridFactoryModule = null!;
    private IJSObjectReference? _dropZoneModule = null!;
    private IJSObjectReference? _fileUploaderModule = null!;

    #endregion  Fields

    #region  Constructor

    public JsInteropObjectsFactoryService(IModuleImporterInteropService moduleImporter)
    {
        _moduleImporter = moduleImporter;
    }
    #endregion  Constructor

    #region Methods

    /// <inheritdoc/>
    public async Task BootstrapMainModuleAsync()
    {
        // The module reference is discarded. Only the effects of loading "main" matter.
        await _moduleImporter.ImportModule("main");
    }

    /// <inheritdoc/>
    public async Task<AsGridInteropInstance> CreateGridAsync(string gridId, string idElement, IEnumerable<GridColumnDefinition> columnDefinitions)
    {
        // The module is imported again on every call. The field keeps only the latest reference.
        _gridFactoryModule = await _moduleImporter.ImportModule("bases/grid/as-grid-factory");
        // The grid object is cast to an in-process reference, so later grid calls can be
        // synchronous. This requires the WebAssembly runtime.
        return new AsGridInteropInstance((IJSInProcessObjectReference)await _gridFactoryModule.InvokeAsync<IJSObjectReference>("createGrid", gridId, idElement, columnDefinitions));
    }

    public JsGridHelper<T> CreateGridHelper<T>(JsGridSettings jsGridSettings)
    {
        // The helper gets this factory, so it can create its grids through the same module
        // imports.
        return new JsGridHelper<T>(this, jsGridSettings);
    }

    public async Task<FileDropZoneInteropInstance> CreateFileDropZoneAsync(string dropZoneId, string inputFileId)
    {
        _dropZoneModule = await _moduleImporter.ImportModule("util/upload/drop-zone");
        return new FileDropZoneInteropInstance(await _dropZoneModule.InvokeAsync<IJSInProcessObjectReference>("configureFileDropZone", dropZoneId, inputFileId));
    }

    public async Task<FileUploaderInteropInstance> CreateUploaderAsync(string inputFileId, int fileIndex, string url, string fileName, Dictionary<string, string>? headers, string? referenceId)
    {
        _fileUploaderModule = await _moduleImporter.ImportModule("util/upload/file-uploader");
        // Null headers and referenceId are passed to JS as null values.
        return new FileUploaderInteropInstance(await _fileUploaderModule.InvokeAsync<IJSInProcessObjectReference>("createUploader", inputFileId, fileIndex, url, fileName, headers!, referenceId!));
    }

    #endregion Methods
}
