/*
 * Shows a modal confirmation window with a message from the caller, and reports OK or Cancel. The
 * show methods store a callback and the message, make the window visible and re-render. The sync
 * and async variants each clear the other callback slot, while the obsolete Show sets only the
 * async slot. Each button goes through CloseAndNotify. It hides the window, takes and clears both
 * stored callbacks, awaits the async one, runs the sync one, and finally raises the
 * ConfirmationResultCallback parameter. A parent bound to that parameter therefore hears every
 * button result.
 */
using Zenrinia.Spa.Views.Bases.Buttons;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Components.Dialogs;

public class ConfirmDialog : ComponentBase
{
    private Func<bool, Task>? _confirmationAsyncCallback;
    private Action<bool>? _confirmationSyncCallback;

    private string MessageText { get; set; } = string.Empty;
    private bool IsVisible { get; set; }

    [Parameter]
    public EventCallback<bool> ConfirmationResultCallback { get; set; }

    private Task OkButtonClicked()
    {
        return CloseAndNotify(true);
    }

    private Task CancelButtonClicked()
    {
        return CloseAndNotify(false);
    }

    private async Task CloseAndNotify(bool result)
    {
        Hide();

        // Both callbacks are captured and cleared before either runs, so a callback that reopens
        // the dialog keeps the callback it just registered.
        var asyncCallback = _confirmationAsyncCallback;
        var syncCallback = _confirmationSyncCallback;
        _confirmationAsyncCallback = null;
        _confirmationSyncCallback = null;

        // The async callback is awaited first, then the sync one runs. If no delegate is bound to
        // the parameter, EventCallback.InvokeAsync completes without doing anything.
        if (asyncCallback is not null)
            await asyncCallback(result);

        syncCallback?.Invoke(result);

        await ConfirmationResultCallback.InvokeAsync(result);
    }

    private void Hide()
    {
        IsVisible = false;
        MessageText = string.Empty;
        StateHasChanged();
    }

    [Obsolete("Sostituirlo con la chiamata ai due metodi che assegnano in modo esplicito un callback sincrono o asincrono.")]
    public void Show(string messageText, Func<bool, Task>? confirmationCallback = null)
    {
        _confirmationAsyncCallback = confirmationCallback;

        MessageText = messageText;
        IsVisible = true;
        StateHasChanged();
    }

    public void ShowSyncCallback(string messageText, Action<bool> callback)
    {
        _confirmationSyncCallback = callback;
        _confirmationAsyncCallback = null;

        MessageText = messageText;
        IsVisible = true;
        StateHasChanged();
    }

    public void ShowAsyncCallback(string messageText, Func<bool, Task> callback)
    {
        _confirmationSyncCallback = null;
        _confirmationAsyncCallback = callback;

        MessageText = messageText;
        IsVisible = true;
        StateHasChanged();
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        if (!IsVisible)
            return;

        __builder.OpenComponent<TelerikWindow>(0);
        __builder.AddAttribute(1, "Width", "400px");
        __builder.AddAttribute(2, "Modal", true);
        __builder.AddAttribute(3, "Class", "confirmation-dialog");
        __builder.AddAttribute(4, "Visible", IsVisible);
        // Closing through the window itself only updates IsVisible. It does not pass through
        // CloseAndNotify, so no callback runs on that path.
        __builder.AddAttribute(5, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value =>
        {
            IsVisible = value;
        }));
        __builder.AddAttribute(6, "WindowTitle", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddContent(7, Resources.AppStrings.ConfirmDialog_Title);
        }));
        __builder.AddAttribute(8, "WindowContent", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenElement(9, "div");
            // The message is rendered as raw markup, so callers can pass HTML.
            contentBuilder.AddContent(10, new MarkupString(MessageText));
            contentBuilder.CloseElement();
            contentBuilder.AddMarkupContent(11, "\r\n\r\n            ");

            // DefaultWindowButtons supplies the OK and Cancel buttons, which map to true and
            // false.
            contentBuilder.OpenComponent<DefaultWindowButtons>(12);
            contentBuilder.AddAttribute(13, "OnClickOk", EventCallback.Factory.Create(this, OkButtonClicked));
            contentBuilder.AddAttribute(14, "OnClickCancel", EventCallback.Factory.Create(this, CancelButtonClicked));
            contentBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }
}
