/*
 * Keeps the current company's jobs configuration in shared state under the cache key
 * "company-jobs-configuration", and exposes it through the base class's list-based entity API. The
 * cached list is filled by a loader that fetches the one configuration for the context's company
 * id. Every read goes through GetOrLoadCachedEntitiesAsync, which loads the list on first use and
 * passes a callback that raises a state-changed notification. Lookups by id fall back to the jobs
 * RPC and store what they fetch. Saves go to the server first and then replace the cached entry.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.Rpc.Jobs.Job;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.JobsAndExpenses;

public class CompanyJobsConfigurationSharedStateService : EntitySharedStateServiceBase<CompanyJobsConfiguration2>
{
	private readonly IApplicationContextProvider _applicationContextProvider;
	private readonly IJobRpc _jobRpc;


	public CompanyJobsConfigurationSharedStateService(
		IApplicationContextProvider applicationContextProvider, ICacheService cache, IJobRpc jobRpc,
		ILogger<CompanyJobsConfigurationSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService)
		: base("company-jobs-configuration", cache, logger, sharedStateRegistryService)
	{
		_applicationContextProvider = applicationContextProvider;
		_jobRpc = jobRpc;

	}


	public override async Task<IReadOnlyList<CompanyJobsConfiguration2>> GetEntitiesAsync()
	{
		var companyJobsConfiguration = await GetOrLoadCachedEntitiesAsync();
		return companyJobsConfiguration.AsReadOnly();
	}


	/// <summary>
	/// Searches the cached list unless forceReload is set. On a miss, or on a forced reload, it
	/// fetches by the same id from the RPC; a non-null result is stored through SetEntityAsync with
	/// isNew false.
	/// </summary>
	public override async Task<CompanyJobsConfiguration2?> GetEntityAsync(long id, bool forceReload)
	{
		List<CompanyJobsConfiguration2> companyJobsConfiguration = await GetOrLoadCachedEntitiesAsync();

		CompanyJobsConfiguration2? company = null;

		if (!forceReload)
		{
			company = companyJobsConfiguration.Where(o => o.Id == id)
				.FirstOrDefault();
		}

		if (company == null)
		{
			company = await _jobRpc.GetCompanyJobsConfigurationAsync(id);

			if (company is not null)
			{
				await SetEntityAsync(company, false);
			}
		}

		return company;
	}


	/// <summary>
	/// A company's jobs configuration is never deleted, only saved.
	/// </summary>
	public override Task DeleteEntityAsync(long id)
	{
		throw new NotImplementedException();
	}

	public override async Task<CompanyJobsConfiguration2> SaveEntityAsync(CompanyJobsConfiguration2 entity)
	{
		// Captured before the save, because entity is then reassigned to the server's result;
		// SetEntityAsync receives this captured flag.
		var isNew = entity.IsNew();

		entity = await _jobRpc.SaveCompanyJobsConfigurationAsync(entity);
		// The saved configuration replaces the one loaded (unsaved the first time), so the list keeps a single one.
		GetDataEntitiesList()?.Clear();
		await SetEntityAsync(entity, isNew);

		return entity;
	}



	#region Private methods

	private async Task<List<CompanyJobsConfiguration2>> LoadCompanyJobsConfigurationAsync()
	{
		// Wraps the single configuration in a one-item list so it fits the list-shaped cache used
		// by the base class.
		CompanyJobsConfiguration2 companyJobsConfiguration = await _jobRpc.GetCompanyJobsConfigurationAsync(_applicationContextProvider.IdCompany);
		return new List<CompanyJobsConfiguration2> { companyJobsConfiguration };
	}


	private Task<List<CompanyJobsConfiguration2>> GetOrLoadCachedEntitiesAsync()
	{
		// Load data from service and stores it in cache using StoreKey
		return Cache.GetOrAddAsync(StoreKey, LoadCompanyJobsConfigurationAsync, BaseCacheExpiry,
					   async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
	}

	#endregion
}
