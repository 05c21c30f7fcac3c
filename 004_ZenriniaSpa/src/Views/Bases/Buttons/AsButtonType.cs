/*
 * Visual style of a button: the default look or the primary one.
 */
namespace Zenrinia.Spa.Views.Bases.Buttons {
    public enum AsButtonType {
        Default,
        Primary,
    }
}
