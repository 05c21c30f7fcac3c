/*
 * Generic holder for one state object: it creates the default state lazily on first read and
 * raises StateChanged with itself typed as TStateService.
 */
using Microsoft.Extensions.Logging;

namespace Zenrinia.Spa.State
{
    public abstract class StateService<TStateService, TStateData> where TStateService : class where TStateData : class
    {
        private TStateData? _state;

        protected abstract TStateData CreateDefaultState();

        public StateService(ILogger<TStateService> logger)
        {
            Logger = logger;
        }

        public ILogger<TStateService> Logger { get; private set; }

        public TStateData State
        {
            get
            {
                // Assigning null through the protected setter makes the next read create a fresh
                // default state.
                if (_state == null)
                {
                    _state = CreateDefaultState();
                }
                return _state;
            }
            protected set
            {
                _state = value;
            }
        }

        #region Functions

        public event Action<TStateService>? StateChanged;

        protected virtual void NotifyStateChanged()
        {
            // StateChanged is raised only when this instance is a TStateService, as in a class Foo
            // deriving from StateService<Foo, FooData>; otherwise the notification is skipped
            // without error.
            if (this is TStateService state)
            {
                StateChanged?.Invoke(state);
            }
        }

        #endregion
    }
}
