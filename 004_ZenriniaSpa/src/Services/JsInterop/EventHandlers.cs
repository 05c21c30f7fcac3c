using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Services.JsInterop.Bases.Grid;

namespace Zenrinia.Spa.Services.JsInterop;

/// <summary>
/// Nos permitirá configurar componentes Blazor (y algunos elementos DOM) con manejadores para eventos de JS.
/// </summary>
/// <see href="https://learn.microsoft.com/es-es/aspnet/core/blazor/javascript-interoperability/event-handling?view=aspnetcore-6.0#event-handlers-and-event-arguments"/>
/// <remarks>
/// Consideraciones: Cada uno de los eventos que pueda controlar mediante esta clase debe antes definirlo 
/// como un elemento <code>[EventHandler]</code> y aquí encapsular la clase <code>EventArgs</code> que referencia.
/// Aquí, por tanto, implementaremos los handlers que deseemos.
/// </remarks>
[EventHandler("onas_grid_selectionchanged", typeof(EventArgs),
    enableStopPropagation: true, enablePreventDefault: true)]
[EventHandler("onas_grid_rowcountchanged", typeof(RowCountChangedEventArgs),
    enableStopPropagation: true, enablePreventDefault: true)]
[EventHandler("onmouseleave", typeof(EventArgs), enableStopPropagation: true,
    enablePreventDefault: true)]
public class EventHandlers
{

}
