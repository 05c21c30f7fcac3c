/*
 * Hosts markup supplied by the caller in a modal confirmation window and reports OK or Cancel.
 * Show stores an optional callback and makes the window visible. The buttons call CloseAndNotify,
 * which hides the window, invokes the stored callback, clears it, and then calls the
 * ConfirmationResultCallback parameter. Everything here runs synchronously from the click
 * handlers.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.Dialogs;

public class ConfirmWithContentDialog : ComponentBase
{
    private Action<bool>? _confirmationCallback;

    private bool IsVisible { get; set; }

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    [Parameter]
    public EventCallback<bool> ConfirmationResultCallback { get; set; }

    private void OkButtonClicked()
    {
        CloseAndNotify(true);
    }

    private void CancelButtonClicked()
    {
        CloseAndNotify(false);
    }

    private void CloseAndNotify(bool result)
    {
        Hide();

        // The stored callback runs before the parameter callback, and a null stored callback is
        // skipped.
        _confirmationCallback?.Invoke(result);

        _confirmationCallback = null;

        ConfirmationResultCallback.InvokeAsync(result);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    /// <summary>
    /// Calling Show again before a click replaces the earlier callback, which is then never
    /// invoked.
    /// </summary>
    public void Show(Action<bool>? callback)
    {
        _confirmationCallback = callback;

        IsVisible = true;
        StateHasChanged();
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        if (!IsVisible)
            return;

        // No visibility-change handler is passed to AsWindowBase, so IsVisible changes only
        // through Show and Hide.
        __builder.OpenComponent<AsWindowBase>(0);
        __builder.AddAttribute(1, "Width", "400px");
        __builder.AddAttribute(2, "IsModal", true);
        __builder.AddAttribute(3, "CssClass", "confirmation-dialog");
        __builder.AddAttribute(4, "IsVisible", IsVisible);
        __builder.AddAttribute(5, "Title", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddContent(6, Resources.AppStrings.ConfirmDialog_Title);
        }));
        __builder.AddAttribute(7, "Content", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenElement(8, "div");
            // The ChildContent supplied by the parent goes in the window body, above the OK and
            // Cancel buttons.
            contentBuilder.AddContent(9, ChildContent);
            contentBuilder.CloseElement();
            contentBuilder.AddMarkupContent(10, "\r\n\r\n            ");

            contentBuilder.OpenComponent<DefaultWindowButtons>(11);
            contentBuilder.AddAttribute(12, "OnClickOk", EventCallback.Factory.Create(this, OkButtonClicked));
            contentBuilder.AddAttribute(13, "OnClickCancel", EventCallback.Factory.Create(this, CancelButtonClicked));
            contentBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }
}
