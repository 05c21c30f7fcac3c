// JavaScript initializer of the Zenrinia.Spa app (Blazor runs the exports of "<assembly name>.lib.module.js").
// Registers the grid's DOM events under the names Zenrinia.Spa.Services.JsInterop.EventHandlers declares with
// [EventHandler] ("onas_grid_selectionchanged" -> EventArgs, "onas_grid_rowcountchanged" -> RowCountChangedEventArgs),
// so that JsGridBase's handlers on the grid host receive them.
export function afterStarted(blazor) {
    blazor.registerCustomEventType('as_grid_selectionchanged', {
        createEventArgs: () => ({})
    });
    blazor.registerCustomEventType('as_grid_rowcountchanged', {
        createEventArgs: event => ({ rowCount: event.detail ? event.detail.rowCount : 0 })
    });
}
