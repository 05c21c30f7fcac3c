/*
 * Whether a total covers the whole grid or a single group.
 */
namespace Zenrinia.Spa.Views.Bases.Grid;

public enum GridTotalType {
    GrandTotal,

    GroupTotal,
}
