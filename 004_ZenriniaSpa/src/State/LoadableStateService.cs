/*
 * Adds loading and error status to StateService through IsLoading and ErrorMessage, plus the
 * derived HasErrors and IsLoaded. Subclasses call NotifyStateIsLoading before loading,
 * NotifyStateLoadingError on failure and NotifyStateChanged on success. Each of these sets the
 * status first and then raises StateChanged, so listeners can show progress and errors.
 */
using Microsoft.Extensions.Logging;

namespace Zenrinia.Spa.State
{
    public abstract class LoadableStateService<TStateService, TStateData> : StateService<TStateService, TStateData>
        where TStateService : class
        where TStateData : class
    {
        /// <summary>
        /// Set true by the first successful NotifyStateChanged and never cleared here.
        /// </summary>
        private bool _loaded;

        public LoadableStateService(ILogger<TStateService> logger)
            : base(logger)
        {
        }

        #region Public properties.

        public bool IsLoading
        {
            get;
            private set;
        }

        public string? ErrorMessage
        {
            get;
            private set;
        }

        public bool HasErrors
        {
            get
            {
                return !string.IsNullOrWhiteSpace(ErrorMessage);
            }
        }

        public bool IsLoaded
        {
            get
            {
                // Example: after a load succeeds and NotifyStateIsLoading starts a reload,
                // IsLoaded is false until that reload finishes, even though _loaded is still true.
                return !IsLoading && string.IsNullOrWhiteSpace(ErrorMessage) && _loaded;
            }
        }

        #endregion

        #region Protected methods.

        protected void NotifyStateIsLoading()
        {
            IsLoading = true;
            ErrorMessage = null;
            // Calls the base method directly, skipping this class's override, so starting a load
            // does not mark the state as loaded.
            base.NotifyStateChanged();
        }

        protected void NotifyStateLoadingError(string errorMessage)
        {
            IsLoading = false;
            ErrorMessage = errorMessage;
            base.NotifyStateChanged();
        }

        protected override void NotifyStateChanged()
        {
            _loaded = true;
            IsLoading = false;
            ErrorMessage = null;
            base.NotifyStateChanged();
        }

        #endregion
    }
}
