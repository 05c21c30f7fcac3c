using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Helpers;

/// <summary>
/// Wraps event handlers so that handling the event does not re-render the component: the
/// EventCallback takes the wrapper as its receiver, and the wrapper only runs the handler.
/// </summary>
public static class EventHelper
{
    public static Action AsNonRendering(Action callback)
        => new SyncReceiver(callback).Invoke;

    public static Action<TValue> AsNonRendering<TValue>(Action<TValue> callback)
        => new SyncReceiver<TValue>(callback).Invoke;

    public static Func<Task> AsNonRendering(Func<Task> callback)
        => new AsyncReceiver(callback).Invoke;

    public static Func<TValue, Task> AsNonRendering<TValue>(Func<TValue, Task> callback)
        => new AsyncReceiver<TValue>(callback).Invoke;

    private record SyncReceiver(Action Callback) : ReceiverBase
    {
        public void Invoke() => Callback();
    }

    private record SyncReceiver<T>(Action<T> Callback) : ReceiverBase
    {
        public void Invoke(T arg) => Callback(arg);
    }

    private record AsyncReceiver(Func<Task> Callback) : ReceiverBase
    {
        public Task Invoke() => Callback();
    }

    private record AsyncReceiver<T>(Func<T, Task> Callback) : ReceiverBase
    {
        public Task Invoke(T arg) => Callback(arg);
    }

    private record ReceiverBase : IHandleEvent
    {
        public Task HandleEventAsync(EventCallbackWorkItem item, object? arg) => item.InvokeAsync(arg);
    }
}
