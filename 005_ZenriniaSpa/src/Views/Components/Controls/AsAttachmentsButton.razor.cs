using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Controls;

/// <summary>
/// Button that opens the attachments of the entity being edited; the host handles the click.
/// </summary>
public partial class AsAttachmentsButton : ComponentBase
{
    [Parameter]
    public Action? OnClick { get; set; }

    [Parameter]
    public bool IsEnabled { get; set; } = true;

    private void HandleClick()
    {
        OnClick?.Invoke();
    }
}
