/*
 * Calls browser JavaScript from Blazor code. Most methods pass a function name through Prefix so
 * it resolves under the zenrinia.commons global, while console.log and open are called directly.
 * Async methods await the IJSRuntime. The synchronous ones use the same runtime cast to
 * IJSInProcessRuntime, which blocks until the script returns, so plain event code can read values
 * such as focus state or element bounds. Downloads hand the script a stream reference to read; the
 * byte-array overload first wraps its data in a read-only MemoryStream.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Zenrinia.Spa.Model.JsInterop;

namespace Zenrinia.Spa.Services;

/// <summary>
/// Encapsula las interrelaciones entre Blazor y el código JS necesario para ciertos actions.
/// </summary>
public class CommonsJsInterop : ICommonsJsInterop
{
    /// <summary>
    /// Every call except console.log and open is resolved under this global object, e.g.
    /// Prefix("hideLoader") gives "zenrinia.commons.hideLoader".
    /// </summary>
    private const string ROOT_NAME = "zenrinia.commons";

    private readonly IJSRuntime _jsAsyncRuntime;
    /// <summary>
    /// This is the same object as _jsAsyncRuntime, kept as the in-process interface for calls that
    /// must return a value synchronously.
    /// </summary>
    private readonly IJSInProcessRuntime _jsSyncRuntime;
    private readonly ILogger<CommonsJsInterop> _logger;

    private static string Prefix(string functionName) => ROOT_NAME + '.' + functionName;

    public CommonsJsInterop(IJSRuntime jsRuntime, ILogger<CommonsJsInterop> logger)
    {
        _jsAsyncRuntime = jsRuntime;
        // The cast throws InvalidCastException unless the injected runtime runs JavaScript in the
        // same process, as Blazor WebAssembly does, so construction fails anywhere else.
        _jsSyncRuntime = (IJSInProcessRuntime)jsRuntime;
        _logger = logger;
    }

    public async Task LogAsync(params object[] args)
    {
        // Passing the array to the params parameter sends each element as its own console.log
        // argument, so LogAsync("a", 1) logs a and 1 side by side.
        await _jsAsyncRuntime.InvokeVoidAsync("console.log", args);
    }

    public async Task<string?> PromptAsync(string message)
    {
        return await _jsAsyncRuntime.InvokeAsync<string>(Prefix("showPrompt"), message);
    }

    public async Task HideLoaderAsync()
    {
        await _jsAsyncRuntime.InvokeAsync<object>(Prefix("hideLoader"));
    }

    public async Task<int> GetTimezoneOffsetAsync()
    {
        return await _jsAsyncRuntime.InvokeAsync<int>(Prefix("blazorGetTimezoneOffset"));
    }

    public async Task<string> GetZenriniaCurrentLanguageAsync()
    {
        return await _jsAsyncRuntime.InvokeAsync<string>(Prefix("getZenriniaCurrentLanguage"));
    }

    /// <summary>
    /// Comprueba si el focus está dentro de un objeto que contenga el className como alguna de sus clases.
    /// </summary>
    public bool IsFocusInsideElementWithClass(string className)
    {
        return _jsSyncRuntime.Invoke<bool>(Prefix("isFocusInsideElementWithClass"), className);
    }

    public async Task SetZenriniaCurrentLanguageAsync(string locale)
    {
        await _jsAsyncRuntime.InvokeAsync<object>(Prefix("setZenriniaCurrentLanguage"), locale);
    }

    public void ScrollToElement(string selector)
    {
        // The string type argument only satisfies Invoke's generic signature; the result is
        // discarded here and in the other synchronous void-like calls below.
        _jsSyncRuntime.Invoke<string>(Prefix("scrollToElement"), selector);
    }

    public void FocusInputFromBlazor(string selector, bool selectContent = false)
    {
        _jsSyncRuntime.Invoke<string>(Prefix("focusInputFromBlazor"), selector, selectContent);
    }

    public void FocusElementFromBlazor(ElementReference element, bool selectContent = false)
    {
        _jsSyncRuntime.Invoke<string>(Prefix("focusElementFromBlazor"), element, selectContent);
    }

    public void DownloadFromUrl(string url)
    {
        _jsSyncRuntime.Invoke<string>(Prefix("downloadFromUrl"), url);
    }

    public void CopyToClipboard(string elementId)
    {
        _jsSyncRuntime.Invoke<string>(Prefix("copyToClipboard"), elementId);
    }

    public async Task OpenUrlAsNewPageAsync(string url)
    {
        // Calls the global open function directly, not one under zenrinia.commons. "_blank" asks
        // for a new tab or window.
        await _jsSyncRuntime.InvokeVoidAsync("open", url, "_blank");
    }

    public BoundingClientRect GetBoundingClientRect(string elementId)
    {
        return _jsSyncRuntime.Invoke<BoundingClientRect>(Prefix("getBoundingClientRect"), elementId);
    }

    public async Task AttachContextMenuAsync(object targetElement, object targetComponent)
    {
        // DotNetObjectReference wraps the component so the script can call its JSInvokable
        // instance methods; a new reference is created on each call.
        await _jsAsyncRuntime.InvokeVoidAsync(Prefix("attachContextMenu"),
            targetElement, DotNetObjectReference.Create(targetComponent));
    }

    public async Task DownloadFileFromBinaryAsync(string filename, byte[] data)
    {
        // Passing false makes the stream read-only over data without copying it, and the using
        // disposes it once the download call has finished.
        using var mStream = new MemoryStream(data, false);
        mStream.Position = 0;

        await DownloadFileFromStreamAsync(filename, mStream);
    }

    public async Task DownloadFileFromStreamAsync(string fileName, Stream stream)
    {
        // With leaveOpen at its default, disposing this reference also disposes the given stream,
        // so the caller must not reuse that stream once this method returns.
        using var streamRef = new DotNetStreamReference(stream);

        await _jsAsyncRuntime
            .InvokeVoidAsync(Prefix("downloadFileFromStream"), fileName, streamRef);
    }

    public void InsertAtCursor(string elementId, string value)
    {
        _jsSyncRuntime.Invoke<string>(Prefix("insertAtCursor"), elementId, value);
    }
}
