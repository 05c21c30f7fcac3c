/*
 * Column total kind: None, which is the default, or Custom.
 */
namespace Zenrinia.Spa.Views.Bases.Grid;

public enum GridColumnTotalType {
    None,

    Custom,
}
