/*
 * In-process publish/subscribe hub for UI components. Subscribers register a callback together
 * with the message types it accepts. PostMessage delivers a message immediately.
 * PostDeferredMessage first offers the message to subscribers and, if none marks it handled,
 * stores it under a target component type until that component pulls it with
 * GetAndRemoveMessagesFor. The two dictionaries belong to each instance, but their two lock
 * objects are static and therefore shared by all instances.
 */
using Microsoft.Extensions.Logging;

namespace Zenrinia.Spa.Services.Application.ComponentsMessaging;

internal class ComponentsMessengerService : IComponentsMessengerService
{
    /// <summary>
    /// Keyed by the target component type; each list holds pending messages in posting order.
    /// </summary>
    private readonly Dictionary<Type, List<ComponentMessage>> _deferredMessagesByComponentType = new();
    private readonly ILogger<ComponentsMessengerService> _logger;

    /// <summary>
    /// Keyed by the callback delegate, so delegates that compare equal (same target and method)
    /// share one entry.
    /// </summary>
    private readonly Dictionary<Action<ComponentMessageEventArgs>, IEnumerable<ComponentMessageType>>
        _subscribers = new();

    public ComponentsMessengerService(ILogger<ComponentsMessengerService> logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Messages are handed out once: the list is removed under the lock, so a second call returns
    /// an empty array until new messages are posted for that type.
    /// </summary>
    public ComponentMessage[] GetAndRemoveMessagesFor<TTargetComponent>()
    {
        List<ComponentMessage>? messages = null;

        lock (_lockObjectDeferredMessages)
        {
            var type = typeof(TTargetComponent);
            _logger.LogInformation("Retrieving component messages for component {ComponentType}", type.Name);

            if (_deferredMessagesByComponentType.TryGetValue(type, out messages))
                _deferredMessagesByComponentType.Remove(type);
        }

        return messages?.ToArray() ?? Array.Empty<ComponentMessage>();
    }

    public void PostDeferredMessage<TTargetComponent>(ComponentMessage message,
        Boolean allowMultipleMessagesPerComponent = false)
    {
        // Live subscribers get the first chance at the message; a handled message is never stored
        // for later.
        NotifySubscribers(message, out var handled);

        if (handled)
            return;

        var type = typeof(TTargetComponent);

        lock (_lockObjectDeferredMessages)
        {
            if (!_deferredMessagesByComponentType.TryGetValue(type, out var messages))
            {
                messages = new List<ComponentMessage>();
                _deferredMessagesByComponentType.Add(type, messages);

                _logger.LogInformation("Stored deferred message for component {ComponentType}", type.Name);
            }

            // Unless multiple messages are allowed, clearing first keeps at most one pending message
            // per component type. A newer post replaces the older one.
            if (!allowMultipleMessagesPerComponent)
                messages.Clear();
            messages.Add(message);
        }
    }

    public void PostMessage(ComponentMessage message)
    {
        // The handled flag is discarded, and nothing is stored whatever the subscribers do.
        NotifySubscribers(message, out var _);
    }

    public void Subscribe(
        Action<ComponentMessageEventArgs> callback,
        params ComponentMessageType[] messageTypes)
    {
        _logger.LogInformation("Subscribed to messenger services.");

        lock (_lockObjectSubscribers)
        {
            // Subscribing an already registered callback again replaces its type list instead of
            // adding a second entry; an empty messageTypes array registers a callback that never
            // matches any message.
            _subscribers[callback] = messageTypes;
        }
    }

    public void Unsubscribe(Action<ComponentMessageEventArgs> callback)
    {
        _logger.LogInformation("Unsubscribed from messenger services.");

        lock (_lockObjectSubscribers)
        {
            // Removing a callback that was never registered does nothing.
            _subscribers.Remove(callback);
        }
    }

    //
    // - Private
    //

    private void NotifySubscribers(ComponentMessage message, out Boolean handled)
    {
        handled = false;

        _logger.LogInformation("Notifying {SubscribersCount} suscribers...", _subscribers.Count);

        var subscriberNumber = 0;

        // Walks a snapshot copy, so callbacks may subscribe or unsubscribe, and the catch block
        // may remove entries, without breaking the enumeration.
        foreach (var subscriber in _subscribers.ToArray())
        {
            subscriberNumber += 1;

            // Each matching subscriber gets its own event args, so one subscriber's Handled flag
            // is read only after its own call.
            if (subscriber.Value.Contains(message.MessageType))
            {
                var action = subscriber.Key;
                var eventArgs = new ComponentMessageEventArgs(message);

                try
                {
                    _logger.LogInformation("Notifying subscriber {SubscriberNumber}", subscriberNumber);
                    action(eventArgs);
                }
                catch (Exception ex)
                {
                    // A throwing callback is logged and removed, so it receives no later messages;
                    // the exception does not reach the code that posted the message.
                    _logger.LogError(ex,
                        "Error invoking a component message handler callback. Callback unregistered.");
                    _subscribers.Remove(subscriber.Key);
                }

                // Delivery follows the dictionary's enumeration order, and the first subscriber
                // that sets Handled stops the walk, so later subscribers miss the message. This
                // check also runs after a callback threw, if it set Handled before throwing.
                if (eventArgs.Handled)
                {
                    _logger.LogInformation("Message handled. Following subscribers will not be notified");
                    handled = true;
                    break;
                }
            }
        }
    }

    private static readonly object _lockObjectDeferredMessages = new();
    private static readonly object _lockObjectSubscribers = new();
}
