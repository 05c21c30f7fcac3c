/*
 * Serves the companies group's sanitary attributes from the shared cache and forwards single
 * reads, saves and deletes to the sanitary attribute RPC. The cached list is fetched through
 * GetOrLoadCachedEntitiesAsync, which falls back to LoadSanitaryAttributesAsync when the cache
 * must load. Writes reach the store only after the RPC succeeds.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.HR;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.HR.SanitaryAttributes;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.HR
{
	public class SanitaryAttributesSharedStateService : EntitySharedStateServiceBase<SanitaryAttribute2>
	{
		private readonly ISanitaryAttributeRpc _sanitaryAttributeRpc;
		private readonly IApplicationContextProvider _applicationContextProvider;

		public SanitaryAttributesSharedStateService(
			IApplicationContextProvider applicationContextProvider,
			ICacheService cache,
			ISanitaryAttributeRpc sanitaryAttributeRpc,
			ILogger<SanitaryAttributesSharedStateService> logger,
			ISharedStateRegistryService sharedStateRegistryService
		) : base("sanitary-attributes", cache, logger, sharedStateRegistryService)
		{
			_applicationContextProvider = applicationContextProvider;
			_sanitaryAttributeRpc = sanitaryAttributeRpc;
		}

		public override async Task<IReadOnlyList<SanitaryAttribute2>> GetEntitiesAsync()
		{
			var entities = await GetOrLoadCachedEntitiesAsync();
			return entities.AsReadOnly();
		}

		/// <summary>
		/// A cached attribute with a matching Id is returned unless forceReload is true. A miss or
		/// forced reload costs one RPC call, whose non-null result is stored. A null result is
		/// returned without storing.
		/// </summary>
		public override async Task<SanitaryAttribute2> GetEntityAsync(long id, bool forceReload)
		{
			var entities = await GetOrLoadCachedEntitiesAsync();
			SanitaryAttribute2? sanitaryAttribute = null;

			if (!forceReload)
				sanitaryAttribute = entities.Where(o => o.Id == id).FirstOrDefault();

			if (sanitaryAttribute == null)
			{
				sanitaryAttribute = await _sanitaryAttributeRpc.GetSanitaryAttributeAsync(id);

				// Put store
				if (sanitaryAttribute != null)
					await SetEntityAsync(sanitaryAttribute);
			}
			return sanitaryAttribute;
		}

		public override async Task DeleteEntityAsync(long id)
		{
			await _sanitaryAttributeRpc.DeleteSanitaryAttributeAsync(id);
			// Follows the RPC delete so the store changes only when the server call did not throw.
			await RemoveEntityAsync(id);
		}

		public override async Task<SanitaryAttribute2> SaveEntityAsync(SanitaryAttribute2 entity)
		{
			// Evaluated on the caller's entity, since the RPC call below swaps in the returned
			// object.
			bool isNew = entity.IsNew();

			entity = await _sanitaryAttributeRpc.SaveSanitaryAttributeAsync(entity);
			await SetEntityAsync(entity, isNew);

			return entity;
		}

		#region Support

		private async Task<List<SanitaryAttribute2>> LoadSanitaryAttributesAsync()
		{
			// An unauthenticated context yields an empty list without calling the RPC.
			if (_applicationContextProvider.IsAuthenticated)
				return (await _sanitaryAttributeRpc.GetSanitaryAttributesAsync(_applicationContextProvider.IdCompaniesGroup)).ToList();
			else
				return new List<SanitaryAttribute2>();
		}

		/// <summary>
		/// The callback pushes a default state-changed notification each time the cache invokes it.
		/// </summary>
		private Task<List<SanitaryAttribute2>> GetOrLoadCachedEntitiesAsync()
			=> Cache.GetOrAddAsync(
				key: StoreKey,
				addItemFactory: LoadSanitaryAttributesAsync,
				expiry: BaseCacheExpiry,
				cacheUpdatedCallback: async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));

		#endregion
	}
}
