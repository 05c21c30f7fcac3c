/*
 * Caches the current company's job areas as shared state under the key "job-areas". The list is
 * fetched once through the cache, with a callback that raises a state-changed notification, and is
 * then served read-only. Single lookups fall back to the job area RPC. Saves and deletes call the
 * server before adjusting the cached list through the base class.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.Rpc.Jobs.JobAreas;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.JobsAndExpenses;

public class JobAreasSharedStateService : EntitySharedStateServiceBase<JobArea2>
{
	private readonly IApplicationContextProvider _applicationContextProvider;
	private readonly IJobAreaRpc _jobAreaRpc;


	public JobAreasSharedStateService(
		IApplicationContextProvider applicationContextProvider, ICacheService cache, IJobAreaRpc jobAreaRpc,
		ILogger<JobAreasSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService)
		: base("job-areas", cache, logger, sharedStateRegistryService)
	{
		_applicationContextProvider = applicationContextProvider;
		_jobAreaRpc = jobAreaRpc;
	}



	public override async Task<IReadOnlyList<JobArea2>> GetEntitiesAsync()
	{
		var jobAreas = await GetOrLoadCachedEntitiesAsync();
		return jobAreas.AsReadOnly();
	}


	/// <summary>
	/// Skips the cache search when forceReload is true. A forced reload or a missing id triggers a
	/// server fetch, and a non-null result is stored through SetEntityAsync as not new.
	/// </summary>
	public override async Task<JobArea2?> GetEntityAsync(long id, bool forceReload)
	{
		List<JobArea2> jobAreas = await GetOrLoadCachedEntitiesAsync();

		JobArea2? jobArea = null;

		if (!forceReload)
		{
			jobArea = jobAreas.Where(o => o.Id == id)
						   .FirstOrDefault();
		}

		if (jobArea == null)
		{
			jobArea = await _jobAreaRpc.GetJobAreaAsync(id);

			if (jobArea is not null)
			{
				await SetEntityAsync(jobArea, false);
			}
		}

		return jobArea;
	}


	public override async Task DeleteEntityAsync(long id)
	{
		// Server first, then the cache, so the two stay matched if the delete call throws.
		await _jobAreaRpc.DeleteJobAreaAsync(id);
		await RemoveEntityAsync(id);
	}


	public override async Task<JobArea2> SaveEntityAsync(JobArea2 entity)
	{
		// Evaluated before saving, because the saved job area returned by the RPC replaces entity.
		var isNew = entity.IsNew();

		entity = await _jobAreaRpc.SaveJobAreaAsync(entity);
		await SetEntityAsync(entity, isNew);

		return entity;
	}



	#region Private methods

	private async Task<List<JobArea2>> LoadJobAreasAsync()
	{

		// Without authentication the loader skips the RPC and yields an empty list.
		if (_applicationContextProvider.IsAuthenticated)
		{
			return (await _jobAreaRpc.GetJobAreasAsync(_applicationContextProvider.IdCompany))
				.ToList();
		}

		return new List<JobArea2>();
	}


	private Task<List<JobArea2>> GetOrLoadCachedEntitiesAsync()
	{
		// Load data from service and stores it in cache using StoreKey
		return Cache.GetOrAddAsync(StoreKey, LoadJobAreasAsync, BaseCacheExpiry,
					   async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
	}

	#endregion
}
