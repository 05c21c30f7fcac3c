/*
 * Shows a modal deletion prompt that lists the names of the items to delete, and reports the
 * user's choice through a callback supplied by the caller. A parent calls ShowDialog with the
 * names and the callback. ShowDialog stores both, builds the prompt text from the item count and
 * an optional prefix, and re-renders. Either button goes through CloseAndNotifyResult, which hides
 * the dialog and clears its message, then invokes the stored callback with true or false and
 * discards it. While hidden, the component renders nothing.
 */
using Telerik.Blazor.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Zenrinia.Spa.Views.Bases.Dialog;

namespace Zenrinia.Spa.Views.Components.Dialogs;

public class ConfirmDeleteDialog : ComponentBase
{
    /// <summary>
    /// Rendered as raw HTML markup, so the custom prefix and its line breaks display as markup
    /// rather than as escaped text.
    /// </summary>
    private string MessageText { get; set; } = string.Empty;
    private string[] ToBeDeleteItemNames { get; set; } = Array.Empty<string>();
    /// <summary>
    /// Holds the callback for the current showing only. The field is cleared before the callback
    /// runs, so a later click with no new ShowDialog invokes nothing.
    /// </summary>
    private Action<bool>? _confirmationAsyncCallback;

    public bool IsVisible { get; set; }

    private Task HandleOkButtonClicked()
    {
        return CloseAndNotifyResult(true);
    }

    private Task HandleCancelButtonClicked()
    {
        return CloseAndNotifyResult(false);
    }

    private void Hide()
    {
        IsVisible = false;
        MessageText = string.Empty;
        StateHasChanged();
    }

    private Task CloseAndNotifyResult(bool result)
    {
        // Hide runs before the callback, so the dialog is already hidden and its message empty
        // when the caller's code runs.
        Hide();

        if (_confirmationAsyncCallback is not null)
        {
            var callback = _confirmationAsyncCallback;
            // Clearing the field before the call lets a callback that calls ShowDialog again keep
            // the new callback it just registered.
            _confirmationAsyncCallback = null;

            callback(result);
        }

        return Task.CompletedTask;
    }

    private void BuildConfirmMessageText(string? customMessage = null)
    {
        // A count of 1 selects the single-item sentence. Any other count, for example 0 or 3, goes
        // through string.Format with that number substituted.
        var itemsCount = ToBeDeleteItemNames.Length;

        string finalMessage = string.Empty;

        // Two HTML line breaks separate the custom text from the standard sentence. A null message
        // adds nothing, while an empty string still adds the two breaks.
        if (customMessage is not null)
            finalMessage = customMessage + "<br/><br/>";

        if (itemsCount == 1)
        {
            finalMessage += Resources.AppStrings.ConfirmDeleteDialog_ConfirmDeleteOneItem;
        }
        else
        {
            finalMessage += string.Format(Resources.AppStrings.ConfirmDeleteDialog_ConfirmDeleteItemsWithCount, itemsCount);
        }

        MessageText = finalMessage;
    }

    /// <summary>
    /// Calling this again while the dialog is visible replaces the pending callback, and the
    /// earlier one is never invoked. ToArray copies the names at call time, so later changes to the
    /// source sequence do not alter the list shown.
    /// </summary>
    public void ShowDialog(IEnumerable<string> toBeDeleteItemNames, Action<bool> callback, string? customMessage = null)
    {
        _confirmationAsyncCallback = callback;

        ToBeDeleteItemNames = toBeDeleteItemNames.ToArray();
        BuildConfirmMessageText(customMessage);

        IsVisible = true;
        StateHasChanged();
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        if (!IsVisible)
            return;

        // IsVisible is always true at this point, because the hidden state returned early.
        __builder.OpenComponent<AsDialogBase>(0);
        __builder.AddAttribute(1, "CssClass", "as-confirm-delete-dialog");
        __builder.AddAttribute(2, "IsVisible", IsVisible);
        __builder.AddAttribute(3, "DialogTitle", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddContent(4, Resources.AppStrings.ConfirmDeleteDialog_Title);
        }));
        __builder.AddAttribute(5, "DialogContent", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenElement(6, "div");
            contentBuilder.AddContent(7, new MarkupString(MessageText));
            contentBuilder.CloseElement();
            contentBuilder.AddMarkupContent(8, "\r\n\r\n            ");

            contentBuilder.OpenElement(9, "div");
            contentBuilder.AddAttribute(10, "class", "as-confirm-delete-dialog__items-list");
            contentBuilder.OpenElement(11, "ul");
            // Each name is added as plain content, so names render as escaped text, unlike the
            // message above.
            foreach (var itemName in ToBeDeleteItemNames)
            {
                contentBuilder.OpenElement(12, "li");
                contentBuilder.AddContent(13, itemName);
                contentBuilder.CloseElement();
            }
            contentBuilder.CloseElement();
            contentBuilder.CloseElement();
            contentBuilder.AddMarkupContent(14, "\r\n\r\n            ");

            // OK reports true and Cancel reports false through the two handlers above. Both
            // buttons use the primary theme.
            contentBuilder.OpenElement(15, "div");
            contentBuilder.AddAttribute(16, "class", "window__buttons");

            contentBuilder.OpenComponent<TelerikButton>(17);
            contentBuilder.AddAttribute(18, "ThemeColor", "primary");
            contentBuilder.AddAttribute(19, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleOkButtonClicked));
            contentBuilder.AddAttribute(20, "ChildContent", (RenderFragment)(buttonBuilder =>
            {
                buttonBuilder.AddContent(21, Resources.AppStrings.Button_Confirm);
            }));
            contentBuilder.CloseComponent();
            contentBuilder.AddMarkupContent(22, "\r\n\r\n                ");

            contentBuilder.OpenComponent<TelerikButton>(23);
            contentBuilder.AddAttribute(24, "ThemeColor", "primary");
            contentBuilder.AddAttribute(25, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleCancelButtonClicked));
            contentBuilder.AddAttribute(26, "ChildContent", (RenderFragment)(buttonBuilder =>
            {
                buttonBuilder.AddContent(27, Resources.AppStrings.Button_Cancel);
            }));
            contentBuilder.CloseComponent();

            contentBuilder.CloseElement();
        }));
        __builder.CloseComponent();
    }
}
