using System;
using JetBrains.Annotations;

namespace Zenrinia.Spa.Services.Application.ComponentsMessaging;

/// <summary>
/// Proporciona los métodos necesarios para enviar/recibir mensajes que se puede pasar entre componentes.
/// </summary>
public interface IComponentsMessengerService {

    void PostMessage(ComponentMessage message);

    /// <summary>
    /// allowMultiplePerComponent defaults to false.
    /// </summary>
    void PostDeferredMessage<TTargetComponent>(ComponentMessage message, bool allowMultiplePerComponent = false);

    void Subscribe(Action<ComponentMessageEventArgs> callback, params ComponentMessageType[] messageTypes);

    void Unsubscribe(Action<ComponentMessageEventArgs> callback);

    /// <summary>
    /// May return null, so check it before iterating. The returned messages are removed, so read
    /// them once.
    /// </summary>
    [CanBeNull]
    ComponentMessage[] GetAndRemoveMessagesFor<TTargetComponent>();
}
