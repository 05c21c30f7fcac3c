/*
 * Caches the current company's jobs as shared state under the key "jobs". Reads go through
 * GetOrLoadCachedJobsAsync, which bypasses the cache entirely while no company id is set. Single
 * lookups, saves and deletes go through the jobs RPC and then adjust the cached list through the
 * base class.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.Rpc.Jobs.Job;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.JobsAndExpenses;

public class JobsSharedStateService : EntitySharedStateServiceBase<Job2>
{
	private readonly IApplicationContextProvider _applicationContextProvider;
	private readonly IJobRpc _jobRpc;


	public JobsSharedStateService(
		IApplicationContextProvider applicationContextProvider, ICacheService cache, IJobRpc jobRpc,
		ILogger<JobsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService)
		: base("jobs", cache, logger, sharedStateRegistryService)
	{
		_applicationContextProvider = applicationContextProvider;
		_jobRpc = jobRpc;
	}


	public override async Task<IReadOnlyList<Job2>> GetEntitiesAsync()
	{
		var jobs = await GetOrLoadCachedJobsAsync();
		return jobs.AsReadOnly();
	}



	/// <summary>
	/// The cached list is searched only when forceReload is false. A miss or a forced reload
	/// fetches the job from the server, and a non-null job is stored as not new.
	/// </summary>
	public override async Task<Job2?> GetEntityAsync(long id, bool forceReload)
	{
		List<Job2> jobs = await GetOrLoadCachedJobsAsync();

		Job2? job = null;

		if (!forceReload)
		{
			job = jobs.Where(o => o.Id == id)
					  .FirstOrDefault();
		}

		if (job == null)
		{
			job = await _jobRpc.GetJobAsync(id);

			if (job is not null)
			{
				await SetEntityAsync(job, false);
			}
		}

		return job;
	}


	public override async Task DeleteEntityAsync(long id)
	{
		// The job is removed locally only after the server delete succeeds.
		await _jobRpc.DeleteJobAsync(id);
		await RemoveEntityAsync(id);
	}



	public override async Task<Job2> SaveEntityAsync(Job2 entity)
	{
		// Read before saving, because SaveJobAsync's result replaces entity.
		var isNew = entity.IsNew();

		entity = await _jobRpc.SaveJobAsync(entity);
		await SetEntityAsync(entity, isNew);

		return entity;
	}


	#region Private methods

	private async Task<List<Job2>> LoadJobsAsync()
	{
		// Has no authentication check of its own; it is reached only through
		// GetOrLoadCachedJobsAsync, after the company id check.
		var result = await _jobRpc.GetJobsAsync(_applicationContextProvider.IdCompany);
		return result.ToList();
	}


	private Task<List<Job2>> GetOrLoadCachedJobsAsync()
	{
		// With no company id, a new empty list is returned each time, and neither the cache nor
		// the RPC is touched.
		if (!_applicationContextProvider.IdCompanyValue.HasValue)
		{
			return Task.FromResult(new List<Job2>());
		}

		// Load data from service and stores it in cache using StoreKey
		return Cache.GetOrAddAsync(StoreKey, LoadJobsAsync, BaseCacheExpiry,
					   async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
	}
	#endregion
}
