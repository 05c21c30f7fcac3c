/*
 * Wraps the script object returned by the drop-zone module's configuration call; disposing the
 * wrapper awaits that object's own dispose function.
 */
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;

namespace Zenrinia.Spa.Services.JsInterop.Util.Upload;

public sealed class FileDropZoneInteropInstance : IAsyncDisposable
{
    private readonly IJSInProcessObjectReference _instance;

    public FileDropZoneInteropInstance(IJSInProcessObjectReference instance)
    {
        _instance = instance;
    }
    public async ValueTask DisposeAsync()
    {
        await _instance.InvokeVoidAsync("dispose");
    }
}
