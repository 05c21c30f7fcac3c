/*
 * A message passed between components through the messenger service: a type that subscribers
 * filter on, plus optional arguments that stay null when the one-argument constructor is used.
 */
namespace Zenrinia.Spa.Services.Application.ComponentsMessaging;

public class ComponentMessage
{
    public ComponentMessage(ComponentMessageType messageType)
    {
        MessageType = messageType;
    }

    public ComponentMessage(ComponentMessageType messageType, Object messageArgs)
    {
        MessageType = messageType;
        MessageArgs = messageArgs;
    }

    public ComponentMessageType MessageType { get; init; }
    public Object? MessageArgs { get; init; }
}
