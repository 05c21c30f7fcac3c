/*
 * Wraps the uploader object created by the upload module: UploadAsync awaits its upload function
 * and DisposeAsync awaits its dispose function.
 */
using Microsoft.JSInterop;

namespace Zenrinia.Spa.Services.JsInterop.Util.Upload;

public sealed class FileUploaderInteropInstance : IAsyncDisposable
{
    private readonly IJSInProcessObjectReference _instance;

    public FileUploaderInteropInstance(IJSInProcessObjectReference instance)
    {
        _instance = instance;
    }

    public async Task UploadAsync()
    {
        await _instance.InvokeVoidAsync("upload");
    }

    public async ValueTask DisposeAsync()
    {
        await _instance.InvokeVoidAsync("dispose");
    }
}
