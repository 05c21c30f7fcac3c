/*
 * Keeps the id of the main menu's last selected item as an immutable value, so a new selection
 * needs a new instance.
 */
namespace Zenrinia.Spa.State.Application.Data;

public record MainMenuStateData
{
    private readonly string _lastSelectedMenuItemId;

    public MainMenuStateData(string lastSelectedMenuItemId)
    {
        _lastSelectedMenuItemId = lastSelectedMenuItemId;
    }

    public string LastSelectedMenuItemId => _lastSelectedMenuItemId;
}
