namespace Zenrinia.Spa.Views.Components.Layout.RibbonMenu;

/// <summary>
/// Size of a ribbon button. Large is the default, matching the 32-pixel icons of the main menu.
/// </summary>
public enum RibbonButtonSize
{
    Large,

    Small
}
