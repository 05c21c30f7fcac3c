/*
 * Asks the user whether to discard unsaved changes, using a fixed resource message, and reports
 * the answer. Show registers an optional sync callback and ShowAsyncCallback an optional async
 * one; each clears the other slot. Either button goes to CloseAndNotify, which hides the window
 * and then works through three steps. It runs the sync callback, awaits the async callback, and
 * finally raises the ConfirmationResultCallback parameter. True means the user chose to discard,
 * false means cancel.
 */
using Zenrinia.Spa.Views.Bases.Buttons;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Components.Dialogs;

public class ConfirmDiscardChangesDialog : ComponentBase
{
    private Func<bool, Task>? _confirmationAsyncCallback;
    private Action<bool>? _confirmationCallback;

    /// <summary>
    /// Set once from a resource when the component is created. No method changes it and Hide does
    /// not reset it, so every showing uses the same text.
    /// </summary>
    private string MessageText { get; set; } = Resources.AppStrings.Alert_UnsavedChangesWillBeLost;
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

        // Each slot is read and set to null just before its own callback runs, so each registered
        // callback fires at most once per showing.
        var callback = _confirmationCallback;

        _confirmationCallback = null;

        // Here the sync callback runs before the async one, which is the reverse of the order in
        // ConfirmDialog.
        callback?.Invoke(result);

        var confirmationAsyncCallback = _confirmationAsyncCallback;

        _confirmationAsyncCallback = null;

        if (confirmationAsyncCallback is not null)
            await confirmationAsyncCallback(result);

        await ConfirmationResultCallback.InvokeAsync(result);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    /// <summary>
    /// Calling with no argument, or with null, leaves only the ConfirmationResultCallback parameter
    /// to report the result.
    /// </summary>
    public void Show(Action<bool>? confirmationCallback = null)
    {
        _confirmationCallback = confirmationCallback;
        _confirmationAsyncCallback = null;

        IsVisible = true;
        StateHasChanged();
    }

    /// <summary>
    /// Clearing the sync slot ensures a callback left over from an earlier Show does not also fire
    /// on close.
    /// </summary>
    public void ShowAsyncCallback(Func<bool, Task>? confirmationCallback)
    {
        _confirmationAsyncCallback = confirmationCallback;
        _confirmationCallback = null;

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
        // Closing through the window itself only updates IsVisible; no stored callback or
        // parameter callback runs on that path.
        __builder.AddAttribute(5, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value =>
        {
            IsVisible = value;
        }));
        __builder.AddAttribute(6, "WindowTitle", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddContent(7, Resources.AppStrings.ConfirmDiscardChangesDialog_Title);
        }));
        __builder.AddAttribute(8, "WindowContent", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenElement(9, "div");
            contentBuilder.AddContent(10, new MarkupString(MessageText));
            contentBuilder.CloseElement();
            contentBuilder.AddMarkupContent(11, "\r\n\r\n            ");

            contentBuilder.OpenElement(12, "div");
            contentBuilder.AddAttribute(13, "class", "window__buttons");

            // The OK button carries a warning icon and the discard label, and reports true.
            contentBuilder.OpenComponent<TelerikButton>(14);
            contentBuilder.AddAttribute(15, "ThemeColor", "primary");
            contentBuilder.AddAttribute(16, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OkButtonClicked));
            contentBuilder.AddAttribute(17, "IconClass", "fas fa-exclamation-triangle");
            contentBuilder.AddAttribute(18, "ChildContent", (RenderFragment)(buttonBuilder =>
            {
                buttonBuilder.AddContent(19, Resources.AppStrings.Commons_DiscardChanges);
            }));
            contentBuilder.CloseComponent();
            contentBuilder.AddMarkupContent(20, "\r\n\r\n                ");

            // The Cancel button reports false.
            contentBuilder.OpenComponent<TelerikButton>(21);
            contentBuilder.AddAttribute(22, "ThemeColor", "primary");
            contentBuilder.AddAttribute(23, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, CancelButtonClicked));
            contentBuilder.AddAttribute(24, "ChildContent", (RenderFragment)(buttonBuilder =>
            {
                buttonBuilder.AddContent(25, Resources.AppStrings.Commons_Cancel);
            }));
            contentBuilder.CloseComponent();

            contentBuilder.CloseElement();
        }));
        __builder.CloseComponent();
    }
}
