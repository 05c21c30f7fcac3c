/*
 * Semantic kind of a badge, from informational up to danger.
 */
namespace Zenrinia.Spa.Views.Bases.Controls {
    public enum AsBadgeType {
        Info,
        Success,
        Warning,
        Danger
    }
}
