/*
 * Layout direction; Horizontal is the enum's default zero value.
 */
namespace Zenrinia.Spa.Views.Bases.Controls;

public enum AsOrientation {
    Horizontal,
    Vertical
}
