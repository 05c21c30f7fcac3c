/*
 * Keeps the list of live shared state services so they can all be reset together.
 * SharedStateServiceBase registers each instance in its constructor and removes it on Dispose.
 * ResetStateServicesAsync awaits the reset of each service one after another in registration
 * order.
 */
using Microsoft.Extensions.Logging;

namespace Zenrinia.Spa.State
{
	public class SharedStateRegistryService : ISharedStateRegistryService
	{
		private readonly ILogger<SharedStateRegistryService> _logger;
		private readonly List<ISharedStateService> _stateServices = new();

		public SharedStateRegistryService(ILogger<SharedStateRegistryService> logger)
		{
			_logger = logger;
		}

		#region Public methods

		/// <inheritdoc />
		public void RegisterStateServiceInstance(ISharedStateService stateService)
		{
			// Equality follows Contains, so registering the same instance twice keeps a single
			// entry.
			if (!_stateServices.Contains(stateService))
			{
				_stateServices.Add(stateService);
			}
		}

		/// <inheritdoc />
		public async Task ResetStateServicesAsync()
		{
			foreach (ISharedStateService stateService in _stateServices)
			{
				try
				{
					await stateService.ResetStateAsync();
				}
				catch (Exception ex)
				{
					// A failing reset is logged and the loop moves on, so one faulty service does
					// not stop the others from resetting.
					_logger.LogError(ex, "Error resettings the shared state service {StateServiceType}", stateService.GetType());
				}
			}
		}

		/// <inheritdoc />
		public void UnregisterStateServiceInstance(ISharedStateService stateService)
		{
			_stateServices.Remove(stateService);
		}

		#endregion
	}
}
