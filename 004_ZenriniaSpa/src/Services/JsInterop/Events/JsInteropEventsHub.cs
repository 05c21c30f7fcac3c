using Microsoft.JSInterop;
using Zenrinia.Spa.Services.JsInterop.Events.Data;
using Zenrinia.Spa.Services.JsInterop.Util.Upload;

namespace Zenrinia.Spa.Services.JsInterop.Events;

/// <summary>
/// Clase estática usada para añadir manejadores .Net invocados desde JavaScript.
/// </summary>
public static class JsInteropEventsHub
{
    /// <summary>
    /// Estos manejadores serán invocados desde JS durante la subida de archivos.
    /// </summary>
    private readonly static List<Action<UploadingEventArgs>> _onFileUploadingEventCallbacks = new();
    /// <summary>
    /// Static lists shared by the whole app. Subscriptions last until removed, so components should
    /// unsubscribe when they are disposed.
    /// </summary>
    private readonly static List<Action> _onGlobalClickEventCallbacks = new();
    private readonly static List<Action<CustomKeyEventArgs>> _onGlobalKeyDownEventCallbacks = new();

    /// <summary>
    /// Method for invoking attached functionality on file uploading.
    /// </summary>
    /// <param name="args">Params from the file uploading event.</param>
    [JSInvokable]
    public static Task OnFileUploadingEventAsync(UploadingEventArgs args)
    {
        // Iterates over a snapshot, so callbacks may subscribe or unsubscribe during dispatch
        // without breaking the enumeration.
        foreach (var callback in _onFileUploadingEventCallbacks.ToArray())
        {
            try
            {
                callback(args);
            }
            catch
            {
                // A callback that throws is removed and its exception is swallowed. The remaining
                // callbacks still run, and the faulty one gets no further events.
                _onFileUploadingEventCallbacks.Remove(callback);
            }
        }

        // Returns a completed task so JS can await the call.
        return Task.CompletedTask;
    }

    /// <summary>
    /// Allow additional functionality to be attached to the file uploading event.
    /// </summary>
    public static void SubscribeOnFileUploadingEvent(Action<UploadingEventArgs> callback)
    {
        // The same delegate is added only once. Equal method and target count as the same
        // delegate, while each new lambda instance is a different one.
        if (!_onFileUploadingEventCallbacks.Contains(callback)) _onFileUploadingEventCallbacks.Add(callback);
    }

    /// <summary>
    /// Remove added functionality to the file uploading event.
    /// </summary>
    public static void UnsubscribeOnFileUploadingEvent(Action<UploadingEventArgs> callback)
    {
        // Removing a callback that was never added has no effect.
        _onFileUploadingEventCallbacks.Remove(callback);
    }

    /// <summary>
    /// Method that catches all document click.
    /// </summary>
    [JSInvokable]
    public static Task OnGlobalClickEventAsync()
    {
        foreach (var callback in _onGlobalClickEventCallbacks.ToArray())
        {
            try
            {
                callback();
            }
            catch
            {
                // Same rule as for uploads: a throwing callback is dropped silently.
                _onGlobalClickEventCallbacks.Remove(callback);
            }
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Allow additional functionality to be attached to the document click event.
    /// </summary>
    public static void SubscribeOnGlobalClickEvent(Action callback)
    {
        if (!_onGlobalClickEventCallbacks.Contains(callback)) _onGlobalClickEventCallbacks.Add(callback);
    }

    /// <summary>
    /// Remove added functionality to the document click event.
    /// </summary>
    public static void UnsubscribeOnGlobalClickEvent(Action callback)
    {
        _onGlobalClickEventCallbacks.Remove(callback);
    }

    /// <summary>
    /// Method that catches all document keydown event.
    /// </summary>
    [JSInvokable]
    public static Task OnGlobalKeyDownEventAsync(CustomKeyEventArgs args)
    {
        foreach (var callback in _onGlobalKeyDownEventCallbacks.ToArray())
        {
            try
            {
                callback(args);
            }
            catch
            {
                // Same rule: a throwing keydown callback is removed and the others still run.
                _onGlobalKeyDownEventCallbacks.Remove(callback);
            }
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Allow additional functionality to be attached to the document keydown event.
    /// </summary>
    public static void SubscribeOnGlobalKeyDownEvent(Action<CustomKeyEventArgs> callback)
    {
        if (!_onGlobalKeyDownEventCallbacks.Contains(callback)) _onGlobalKeyDownEventCallbacks.Add(callback);
    }

    /// <summary>
    /// Remove added functionality to the document keydown event.
    /// </summary>
    public static void UnsubscribeOnGlobalKeyDownEvent(Action<CustomKeyEventArgs> callback)
    {
        _onGlobalKeyDownEventCallbacks.Remove(callback);
    }
}
