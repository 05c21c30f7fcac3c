/*
 * Kind of requested operation: loading data or processing.
 */
namespace Zenrinia.Spa.State {
    public enum RequestedOperationType {
        LoadingData,
        Processing
    }
}
