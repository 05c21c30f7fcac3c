/*
 * Keeps a cached list of employee event categories for the current companies group and keeps it in
 * step with saves and deletes made through the category RPC. Reads go through
 * GetOrLoadCachedEntitiesAsync, which asks the cache for the list under StoreKey and calls
 * LoadEmployeeEventsCategoriesAsync when it must load. Writes call the RPC first and then update
 * the shared store through SetEntityAsync or RemoveEntityAsync.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.HR;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.HR.EmployeeEventsCategories;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.HR
{
	public class EmployeeEventsCategoriesSharedStateService : EntitySharedStateServiceBase<EmployeeEventsCategory2>
	{
		private readonly IEmployeeEventsCategoryRpc _employeeEventsCategoryRpc;
		private readonly IApplicationContextProvider _applicationContextProvider;

		public EmployeeEventsCategoriesSharedStateService(
			IApplicationContextProvider applicationContextProvider,
			ICacheService cache,
			IEmployeeEventsCategoryRpc employeeEventsCategoryRpc,
			ILogger<EmployeeEventsCategoriesSharedStateService> logger,
			ISharedStateRegistryService sharedStateRegistryService
		) : base("employee-events-categories", cache, logger, sharedStateRegistryService)
		{
			_applicationContextProvider = applicationContextProvider;
			_employeeEventsCategoryRpc = employeeEventsCategoryRpc;
		}

		public override async Task<IReadOnlyList<EmployeeEventsCategory2>> GetEntitiesAsync()
		{
			var entities = await GetOrLoadCachedEntitiesAsync();
			return entities.AsReadOnly();
		}

		/// <summary>
		/// With forceReload false the cached list is searched by Id. A miss, or forceReload true,
		/// falls through to one RPC read, and a non-null result is written to the store. A null
		/// from the RPC is returned without touching the store.
		/// </summary>
		public override async Task<EmployeeEventsCategory2> GetEntityAsync(long id, bool forceReload)
		{
			var entities = await GetOrLoadCachedEntitiesAsync();
			EmployeeEventsCategory2? workRisk = null;

			if (!forceReload)
				workRisk = entities.Where(o => o.Id == id).FirstOrDefault();

			if (workRisk == null)
			{
				workRisk = await _employeeEventsCategoryRpc.GetEmployeeEventsCategoryAsync(id);

				// Put store
				if (workRisk != null)
					await SetEntityAsync(workRisk);
			}
			return workRisk;
		}

		public override async Task DeleteEntityAsync(long id)
		{
			await _employeeEventsCategoryRpc.DeleteEmployeeEventsCategoryAsync(id);
			// Runs only after the RPC delete completes, so an exception from the RPC leaves the
			// store unchanged.
			await RemoveEntityAsync(id);
		}

		public override async Task<EmployeeEventsCategory2> SaveEntityAsync(EmployeeEventsCategory2 entity)
		{
			// Read before the RPC call, because the next line replaces entity with the object the
			// RPC returns.
			bool isNew = entity.IsNew();

			entity = await _employeeEventsCategoryRpc.SaveEmployeeEventsCategoryAsync(entity);
			await SetEntityAsync(entity, isNew);

			return entity;
		}

		#region Support

		private async Task<List<EmployeeEventsCategory2>> LoadEmployeeEventsCategoriesAsync()
		{
			// Without an authenticated context no RPC call is made and an empty list is returned.
			if (_applicationContextProvider.IsAuthenticated)
				return (await _employeeEventsCategoryRpc.GetEmployeeEventsCategoriesAsync(_applicationContextProvider.IdCompaniesGroup)).ToList();
			else
				return new List<EmployeeEventsCategory2>();
		}

		/// <summary>
		/// The callback raises a state-changed notification with default arguments whenever the
		/// cache invokes it.
		/// </summary>
		private Task<List<EmployeeEventsCategory2>> GetOrLoadCachedEntitiesAsync()
			=> Cache.GetOrAddAsync(
				key: StoreKey,
				addItemFactory: LoadEmployeeEventsCategoriesAsync,
				expiry: BaseCacheExpiry,
				cacheUpdatedCallback: async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));

		#endregion
	}
}
