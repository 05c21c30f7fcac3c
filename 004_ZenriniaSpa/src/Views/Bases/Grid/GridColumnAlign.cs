/*
 * Horizontal alignment of a grid column; Left is the default value.
 */
namespace Zenrinia.Spa.Views.Bases.Grid;

public enum GridColumnAlign {
    Left,
    Center,
    Right,
}
