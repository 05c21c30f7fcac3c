using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Bases;

namespace Zenrinia.Spa.Services.Application;

/// <summary>
/// Proporciona el acceso a diferentes servicios comunes para utilizar en la capa de la UI web
/// </summary>
public interface IAppCommonsService {
    /// <summary>
    /// Devuelve el proveedor del contexto de aplicación de la sesión actual
    /// </summary>
    IApplicationContextProvider AppContext { get; }

    /// <summary>
    /// Devuelve el servicio de gestión de estado de las factorías de estados
    /// </summary>
    ApplicationStateFacadeService ApplicationStateFacade { get; }

    /// <summary>
    /// Devuelve el servicio de estado que gestiona los diálogos de globales
    /// (diálogo de cambio de compañía actual, diálogo de cambio de la fecha de cierre, etc.)
    /// </summary>
    GlobalDialogsStateService GlobalDialogsState { get; }
}
