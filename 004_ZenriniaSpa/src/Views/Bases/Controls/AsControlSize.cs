/*
 * Control size choice; Small is the enum's default zero value.
 */
namespace Zenrinia.Spa.Views.Bases.Controls {
    public enum AsControlSize {
        Small,
        Medium,
        Large
    }
}
