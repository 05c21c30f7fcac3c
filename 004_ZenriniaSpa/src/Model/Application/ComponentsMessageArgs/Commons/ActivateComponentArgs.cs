/*
 * Message argument naming, by its id string, the component to activate.
 */
namespace Zenrinia.Spa.Model.Application.ComponentsMessageArgs.Commons;

public class ActivateComponentArgs
{
    public ActivateComponentArgs (string componentId)
    {
        ComponentId = componentId;
    }


    public string ComponentId { get; init; }
}
