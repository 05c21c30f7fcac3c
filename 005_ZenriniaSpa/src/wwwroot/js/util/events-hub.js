// Calls the static [JSInvokable] methods of Zenrinia.Spa.Services.JsInterop.Events.JsInteropEventsHub, which lives
// in the assembly of part 004.
const EVENTS_HUB_ASSEMBLY = 'Zenrinia.Spa.Commons';

/**
 * Invokes one hub method (e.g. "OnGlobalClickEventAsync") with the given arguments and returns its promise.
 * @param {string} methodName
 * @param {...any} args
 */
export function invokeEventsHub(methodName, ...args) {
    return DotNet.invokeMethodAsync(EVENTS_HUB_ASSEMBLY, methodName, ...args);
}
