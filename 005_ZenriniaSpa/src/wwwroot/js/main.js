// Module "main", imported once by App (JsInteropObjectsFactoryService.BootstrapMainModuleAsync) for its effects:
// every click and key press in the document is passed on to JsInteropEventsHub, whose subscribers (drop-down
// lists closing on a click elsewhere, the calculator's keyboard) act on them.
import { invokeEventsHub } from './util/events-hub.js';

document.addEventListener('click', () => {
    invokeEventsHub('OnGlobalClickEventAsync');
});

document.addEventListener('keydown', event => {
    invokeEventsHub('OnGlobalKeyDownEventAsync', { ctrlKey: event.ctrlKey, key: event.key });
});
