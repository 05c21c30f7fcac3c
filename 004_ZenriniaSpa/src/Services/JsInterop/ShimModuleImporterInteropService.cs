using Microsoft.JSInterop;

namespace Zenrinia.Spa.Services.JsInterop;

/// <summary>
/// Agrupa las funciones Blazor -> JS/TS -> JS/TS -> Blazor necesarias para realizar la importación dinámica de módulos JS/TS, asegurando compatibilidad con navegadores que no implementan de forma nativa esta funcionalidad.
/// </summary>
public class ShimModuleImporterInteropService : IModuleImporterInteropService
{
    private readonly IJSRuntime _jsAsyncRuntime;

    public ShimModuleImporterInteropService(
        IJSRuntime jsRuntime)
    {
        _jsAsyncRuntime = jsRuntime;
    }

    /// <summary>
    /// Imports through the global importShim function rather than the native dynamic import. That
    /// function must exist on the page before the first call.
    /// </summary>
    public async Task<IJSObjectReference> ImportModule(string moduleName)
    {
        return await _jsAsyncRuntime.InvokeAsync<IJSObjectReference>("importShim", moduleName);
    }
}
