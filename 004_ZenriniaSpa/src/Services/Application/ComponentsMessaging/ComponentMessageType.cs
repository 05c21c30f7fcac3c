using System.Diagnostics.CodeAnalysis;

namespace Zenrinia.Spa.Services.Application.ComponentsMessaging;

/// <summary>
/// Enumera los diferentes tipos de mensajes que pueden transmitirse entre componentes a través del servicio <see cref="IComponentsMessengerService"/>
/// </summary>
public enum ComponentMessageType {
    /// <summary>
    /// Tipo de mensaje desconocido
    /// </summary>
    None,

    /// <summary>
    /// Pide a un componente que se active visualmente
    /// </summary>
    ActivateComponent,

    /// <summary>
    /// Pide a un componente que cargue datos
    /// </summary>
    ComponentLoadData,

    /// <summary>
    /// Pide a un componente que actualice datos
    /// </summary>
    RequestUpdateData,
}
