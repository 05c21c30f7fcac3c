/*
 * Describes a state change as the optional id of the affected item and a reason; the parameterless
 * form leaves IdItemUpdated null and ChangeReason at its default enum value.
 */
namespace Zenrinia.Spa.State
{
    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs()
        {
        }

        public StateChangedEventArgs(object idItemUpdated, StateChangeReason reason)
        {
            IdItemUpdated = idItemUpdated;
            ChangeReason = reason;
        }

        public object? IdItemUpdated { get; private set; }
        public StateChangeReason ChangeReason { get; private set; }
    }
}
