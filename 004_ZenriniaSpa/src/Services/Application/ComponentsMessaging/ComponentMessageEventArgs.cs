/*
 * Wraps a message for subscriber callbacks; setting Handled stops delivery to later subscribers
 * and prevents deferred storage.
 */
namespace Zenrinia.Spa.Services.Application.ComponentsMessaging;

public class ComponentMessageEventArgs
{
    internal ComponentMessageEventArgs(ComponentMessage message)
    {
        Message = message;
    }

    public ComponentMessage Message { get; init; }
    public Boolean Handled { get; set; }
}
