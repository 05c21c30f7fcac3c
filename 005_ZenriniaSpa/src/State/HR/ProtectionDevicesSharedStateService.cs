/*
 * Holds the companies group's protection devices in the shared cache and routes single reads,
 * saves and deletes through the protection device RPC. GetOrLoadCachedEntitiesAsync supplies the
 * list, loading it through LoadProtectionDevicesAsync when the cache asks. Single reads try that
 * list first unless a reload is forced, and every write updates the store only after the RPC call
 * returns.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.HR;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.HR.ProtectionDevices;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.HR
{

	public class ProtectionDevicesSharedStateService : EntitySharedStateServiceBase<ProtectionDevice2>
	{
		private readonly IProtectionDeviceRpc _protectionDeviceRpc;
		private readonly IApplicationContextProvider _applicationContextProvider;

		public ProtectionDevicesSharedStateService(
			IApplicationContextProvider applicationContextProvider,
			ICacheService cache,
			IProtectionDeviceRpc protectionDeviceRpc,
			ILogger<ProtectionDevicesSharedStateService> logger,
			ISharedStateRegistryService sharedStateRegistryService
		) : base("protection-devices", cache, logger, sharedStateRegistryService)
		{
			_applicationContextProvider = applicationContextProvider;
			_protectionDeviceRpc = protectionDeviceRpc;
		}

		public override async Task<IReadOnlyList<ProtectionDevice2>> GetEntitiesAsync()
		{
			var entities = await GetOrLoadCachedEntitiesAsync();
			return entities.AsReadOnly();
		}

		/// <summary>
		/// Without forceReload, a device found in the cached list by Id is returned directly.
		/// Otherwise one RPC read is made; a non-null device is stored, and a null is returned
		/// unchanged.
		/// </summary>
		public override async Task<ProtectionDevice2> GetEntityAsync(long id, bool forceReload)
		{
			// The list is loaded even when forceReload is true, though it is then ignored.
			var entities = await GetOrLoadCachedEntitiesAsync();
			ProtectionDevice2? protectionDevice = null;

			if (!forceReload)
				protectionDevice = entities.Where(o => o.Id == id).FirstOrDefault();

			if (protectionDevice == null)
			{
				protectionDevice = await _protectionDeviceRpc.GetProtectionDeviceAsync(id);

				// Put store
				if (protectionDevice != null)
					await SetEntityAsync(protectionDevice);
			}
			return protectionDevice;
		}

		public override async Task DeleteEntityAsync(long id)
		{
			await _protectionDeviceRpc.DeleteProtectionDeviceAsync(id);
			// Removing after the RPC means a failed delete leaves the cached entry in place.
			await RemoveEntityAsync(id);
		}

		public override async Task<ProtectionDevice2> SaveEntityAsync(ProtectionDevice2 entity)
		{
			// Taken from the caller's entity before the RPC result replaces it.
			bool isNew = entity.IsNew();

			entity = await _protectionDeviceRpc.SaveProtectionDeviceAsync(entity);
			await SetEntityAsync(entity, isNew);

			return entity;
		}

		#region Support

		private async Task<List<ProtectionDevice2>> LoadProtectionDevicesAsync()
		{
			// No RPC call without authentication; the list is scoped by IdCompaniesGroup.
			if (_applicationContextProvider.IsAuthenticated)
				return (await _protectionDeviceRpc.GetProtectionDevicesAsync(_applicationContextProvider.IdCompaniesGroup)).ToList();
			else
				return new List<ProtectionDevice2>();
		}

		/// <summary>
		/// On a cache update the callback notifies listeners with an empty StateChangedEventArgs.
		/// </summary>
		private Task<List<ProtectionDevice2>> GetOrLoadCachedEntitiesAsync()
			=> Cache.GetOrAddAsync(
				key: StoreKey,
				addItemFactory: LoadProtectionDevicesAsync,
				expiry: BaseCacheExpiry,
				cacheUpdatedCallback: async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));

		#endregion
	}
}
