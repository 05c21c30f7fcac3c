/*
 * Resettable shared state with change subscription; handlers return Task, so the notifier can
 * await each one.
 */
using System.Threading.Tasks;
using Gallerio.Zenrinia.Model;

namespace Zenrinia.Spa.State {
    public interface ISharedStateService {
        Task ResetStateAsync();

        void Subscribe(StateChangedDelegate handler);

        void Unsubscribe(StateChangedDelegate handler);
    }

    public delegate Task StateChangedDelegate(StateChangedEventArgs args);
}
