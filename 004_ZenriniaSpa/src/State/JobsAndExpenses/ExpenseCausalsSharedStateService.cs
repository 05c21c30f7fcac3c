/*
 * Caches expense causals as shared state under the key "expense-causals". Unlike the other lists
 * here, they are loaded for the context's companies group id rather than its company id. Reads
 * pass through GetOrLoadCachedEntitiesAsync, which loads the list on first use and hands the cache
 * a callback that raises a state-changed notification. Lookups, saves and deletes call the expense
 * causal RPC and then update the cached list through the base class.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.Rpc.Jobs.ExpenseCausal;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.JobsAndExpenses;

public class ExpenseCausalsSharedStateService : EntitySharedStateServiceBase<ExpenseCausal2>
{
	private readonly IApplicationContextProvider _applicationContextProvider;
	private readonly IExpenseCausalRpc _expenseCausalRpc;


	public ExpenseCausalsSharedStateService(
		IApplicationContextProvider applicationContextProvider, ICacheService cache, IExpenseCausalRpc expenseCausalRpc,
		ILogger<ExpenseCausalsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService)
		: base("expense-causals", cache, logger, sharedStateRegistryService)
	{
		_applicationContextProvider = applicationContextProvider;
		_expenseCausalRpc = expenseCausalRpc;
	}



	public override async Task<IReadOnlyList<ExpenseCausal2>> GetEntitiesAsync()
	{
		var expenseCausals = await GetOrLoadCachedEntitiesAsync();
		return expenseCausals.AsReadOnly();
	}


	/// <summary>
	/// With forceReload false, the cached list is searched first. A miss, or any forced reload,
	/// fetches the causal by id from the server and caches it when it is not null.
	/// </summary>
	public override async Task<ExpenseCausal2?> GetEntityAsync(long id, bool forceReload)
	{
		List<ExpenseCausal2> expenseCausals = await GetOrLoadCachedEntitiesAsync();

		ExpenseCausal2? expenseCausal = null;

		if (!forceReload)
		{
			expenseCausal = expenseCausals.Where(o => o.Id == id)
										  .FirstOrDefault();
		}

		if (expenseCausal == null)
		{
			expenseCausal = await _expenseCausalRpc.GetExpenseCausalAsync(id);

			if (expenseCausal is not null)
			{
				await SetEntityAsync(expenseCausal, false);
			}
		}

		return expenseCausal;
	}


	public override async Task DeleteEntityAsync(long id)
	{
		// Removal from the cache happens only after the server delete returns, so a failing RPC
		// leaves local state unchanged.
		await _expenseCausalRpc.DeleteExpenseCausalAsync(id);
		await RemoveEntityAsync(id);
	}


	public override async Task<ExpenseCausal2> SaveEntityAsync(ExpenseCausal2 entity)
	{
		// Taken before the RPC, because entity is overwritten with the saved copy.
		var isNew = entity.IsNew();

		entity = await _expenseCausalRpc.SaveExpenseCausalAsync(entity);
		await SetEntityAsync(entity, isNew);

		return entity;
	}


	#region Private methods

	private async Task<List<ExpenseCausal2>> LoadExpenseCausalsAsync()
	{
		if (_applicationContextProvider.IsAuthenticated)
		{
			// Scoped by IdCompaniesGroup, not IdCompany; unauthenticated callers get an empty list
			// with no server call.
			return (await _expenseCausalRpc.GetExpenseCausalsAsync(_applicationContextProvider.IdCompaniesGroup))
				.ToList();
		}

		return new List<ExpenseCausal2>();
	}


	private Task<List<ExpenseCausal2>> GetOrLoadCachedEntitiesAsync()
	{
		// Load data from service and stores it in cache using StoreKey
		return Cache.GetOrAddAsync(StoreKey, LoadExpenseCausalsAsync, BaseCacheExpiry,
					   async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
	}

	#endregion
}
