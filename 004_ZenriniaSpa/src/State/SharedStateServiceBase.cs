/*
 * Base for shared state services: each instance registers with the registry in its constructor and
 * unregisters on Dispose, so a registry reset reaches every instance not yet disposed. It keeps a
 * list of subscribed handlers, and NotifyStateChangedAsync awaits each handler in turn with the
 * same arguments, logging any handler error. A flag drops a notification raised while another one
 * is still running.
 */
using Microsoft.Extensions.Logging;

namespace Zenrinia.Spa.State
{
    public abstract class SharedStateServiceBase : ISharedStateService, IDisposable
    {
        private readonly ILogger _logger;
        private readonly ISharedStateRegistryService _sharedStateRegistryService;
        /// <summary>
        /// True while handlers run; a notification raised in that time returns at once and is
        /// discarded, not queued.
        /// </summary>
        private bool _notifyingStateChange;
        private readonly List<StateChangedDelegate> _stateChangedHandlers = new();
        /// <summary>
        /// Protected and mutable, with a default of one hour, for subclasses to use as a cache
        /// expiry.
        /// </summary>
        protected TimeSpan BaseCacheExpiry = TimeSpan.FromHours(1.0);

        public SharedStateServiceBase(ILogger logger, ISharedStateRegistryService sharedStateRegistryService)
        {
            _logger = logger;
            _sharedStateRegistryService = sharedStateRegistryService;

            // Registration hands over this before any derived constructor has run.
            _sharedStateRegistryService.RegisterStateServiceInstance(this);
        }

        public ILogger Logger => _logger;

        public abstract Task ResetStateAsync();

        #region Public Methods

        /// <inheritdoc />
        public void Subscribe(StateChangedDelegate handler)
        {
            // Delegates compare equal when they have the same target and method, so subscribing
            // one handler twice has no effect.
            if (!_stateChangedHandlers.Contains(handler))
            {
                _stateChangedHandlers.Add(handler);
            }
        }

        /// <inheritdoc />
        public void Unsubscribe(StateChangedDelegate handler)
        {
            _stateChangedHandlers.Remove(handler);
        }

        protected Task NotifyStateChangedAsync() => NotifyStateChangedAsync(new StateChangedEventArgs());

        protected async Task NotifyStateChangedAsync(StateChangedEventArgs args)
        {
            if (_notifyingStateChange)
            {
                return;
            }

            _notifyingStateChange = true;

            // Iterating a snapshot lets handlers subscribe or unsubscribe during the notification
            // without breaking the loop.
            foreach (StateChangedDelegate eventHandler in _stateChangedHandlers.ToArray())
            {
                try
                {
                    await eventHandler(args);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Error calling state changed notification handler.");
                }
            }

            // Handler exceptions are caught inside the loop, so this reset of the flag is always
            // reached.
            _notifyingStateChange = false;
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unregistering only on the disposing path removes the instance from the
                // registry's reset list.
                _sharedStateRegistryService.UnregisterStateServiceInstance(this);
            }
        }

        #endregion
    }
}
