using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Dialogs;

/// <summary>
/// Read-only dialog showing a block of log text (for example a computation log) as written.
/// </summary>
public partial class LogTextDialog : ComponentBase
{
    private bool IsVisible { get; set; }
    private string Title { get; set; } = string.Empty;
    private string Text { get; set; } = string.Empty;

    public void Show(string title, string text)
    {
        Title = title ?? string.Empty;
        Text = text ?? string.Empty;
        IsVisible = true;
        StateHasChanged();
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }
}
