using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Dialogs;

/// <summary>
/// Message box with a title, a message (rendered as markup) and a Close button. The callback passed
/// to Show runs after the dialog closes.
/// </summary>
public partial class MessageDialog : ComponentBase
{
    private Action? _closedCallback;

    private bool IsVisible { get; set; }

    private MessageDialogType DialogType { get; set; }

    private string TitleText { get; set; } = string.Empty;

    private string MessageText { get; set; } = string.Empty;

    public void ShowInformation(string message, string title = "", Action? callback = null)
    {
        Show(MessageDialogType.Information, message, title, callback);
    }

    public void ShowWarning(string message, string title = "", Action? callback = null)
    {
        Show(MessageDialogType.Warning, message, title, callback);
    }

    public void ShowError(string message, string title = "", Action? callback = null)
    {
        Show(MessageDialogType.Error, message, title, callback);
    }

    /// <summary>
    /// An empty title falls back to the title of the message type.
    /// </summary>
    public void Show(MessageDialogType type, string message, string title = "", Action? callback = null)
    {
        _closedCallback = callback;

        DialogType = type;
        MessageText = message;
        TitleText = string.IsNullOrWhiteSpace(title)
            ? type switch
            {
                MessageDialogType.Warning => AppStrings.MessageDialog_Warning,
                MessageDialogType.Error => AppStrings.MessageDialog_Error,
                _ => AppStrings.MessageDialog_Information
            }
            : title;

        IsVisible = true;
        StateHasChanged();
    }

    /// <summary>
    /// The callback is cleared before it runs, so a callback that shows the dialog again keeps its own.
    /// </summary>
    private void HandleCloseButtonClicked()
    {
        IsVisible = false;
        StateHasChanged();

        var callback = _closedCallback;
        _closedCallback = null;
        callback?.Invoke();
    }
}
