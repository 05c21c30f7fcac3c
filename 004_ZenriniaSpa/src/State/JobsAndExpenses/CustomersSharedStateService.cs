/*
 * Caches the current company's customers as shared state under the key "customers". The list is
 * loaded once through the cache and then served read-only, with a state-changed notification
 * raised through the cache callback. Single lookups, saves and deletes each call the customer RPC
 * first and then update the cached list through the base class.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.Rpc.Jobs.Customers;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.JobsAndExpenses;

public class CustomersSharedStateService: EntitySharedStateServiceBase<Customer2>
{
	private readonly IApplicationContextProvider _applicationContextProvider;
	private readonly ICustomerRpc _customerRpc;


	public CustomersSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, ICustomerRpc customerRpc,
		ILogger<CustomersSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService)
		: base("customers", cache, logger, sharedStateRegistryService)
	{
		_applicationContextProvider = applicationContextProvider;
		_customerRpc = customerRpc;
	}



	public override async Task<IReadOnlyList<Customer2>> GetEntitiesAsync()
	{
		var customers = await GetOrLoadCachedEntitiesAsync();
		return customers.AsReadOnly();
	}


	/// <summary>
	/// Uses the cached list unless forceReload is true. Otherwise, or when the id is absent, it
	/// asks the server and caches any non-null result as an existing entity.
	/// </summary>
	public override async Task<Customer2?> GetEntityAsync(long id, bool forceReload)
	{
		List<Customer2> customers = await GetOrLoadCachedEntitiesAsync();

		Customer2? customer = null;

		if (!forceReload)
		{
			customer = customers.Where(o => o.Id == id)
							.FirstOrDefault();
		}

		if (customer == null)
		{
			customer = await _customerRpc.GetCustomerAsync(id);

			if (customer is not null)
			{
				await SetEntityAsync(customer, false);
			}
		}

		return customer;
	}


	public override async Task DeleteEntityAsync(long id)
	{
		// The server delete runs first, so if it throws, the cached list keeps the customer.
		await _customerRpc.DeleteCustomerAsync(id);
		await RemoveEntityAsync(id);
	}


	public override async Task<Customer2> SaveEntityAsync(Customer2 entity)
	{
		// Read before saving, since entity is replaced by what SaveCustomerAsync returns.
		var isNew = entity.IsNew();

		entity = await _customerRpc.SaveCustomerAsync(entity);
		await SetEntityAsync(entity, isNew);

		return entity;
	}



	#region Private methods

	private async Task<List<Customer2>> LoadCustomersAsync()
	{
		// When no user is authenticated, no RPC is made and the loader returns an empty list.
		if (_applicationContextProvider.IsAuthenticated)
		{
			return (await _customerRpc.GetCustomersAsync(_applicationContextProvider.IdCompany))
				.ToList();
		}

		return new List<Customer2>();
	}


	private Task<List<Customer2>> GetOrLoadCachedEntitiesAsync()
	{
		// Load data from service and stores it in cache using StoreKey
		return Cache.GetOrAddAsync(StoreKey, LoadCustomersAsync, BaseCacheExpiry,
					   async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
	}

	#endregion
}
