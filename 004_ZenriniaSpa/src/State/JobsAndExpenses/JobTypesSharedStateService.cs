/*
 * Caches the current company's job types as shared state under the key "job-types".
 * GetOrLoadCachedEntitiesAsync fetches the list once through the cache, passing a callback that
 * raises a state-changed notification, and the list is then exposed read-only. Id lookups that
 * miss, or that force a reload, go to the job type RPC. Saves and deletes hit the server before
 * the cached list is updated.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.Rpc.Jobs.JobTypes;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.JobsAndExpenses;

public class JobTypesSharedStateService : EntitySharedStateServiceBase<JobType2>
{
	private readonly IApplicationContextProvider _applicationContextProvider;
	private readonly IJobTypeRpc _jobTypeRpc;


	public JobTypesSharedStateService(
		IApplicationContextProvider applicationContextProvider, ICacheService cache, IJobTypeRpc jobTypeRpc,
		ILogger<JobTypesSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService)
		: base("job-types", cache, logger, sharedStateRegistryService)
	{
		_applicationContextProvider = applicationContextProvider;
		_jobTypeRpc = jobTypeRpc;
	}



	public override async Task<IReadOnlyList<JobType2>> GetEntitiesAsync()
	{
		var jobTypes = await GetOrLoadCachedEntitiesAsync();
		return jobTypes.AsReadOnly();
	}


	/// <summary>
	/// Searches the cached job types unless forceReload is set. If nothing is found, or the reload
	/// is forced, it fetches by id and caches a non-null result with isNew false.
	/// </summary>
	public override async Task<JobType2?> GetEntityAsync(long id, bool forceReload)
	{
		List<JobType2> jobTypes = await GetOrLoadCachedEntitiesAsync();
		
		JobType2? jobType = null;

		if (!forceReload)
		{
			jobType = jobTypes.Where(o => o.Id == id)
						   .FirstOrDefault();
		}

		if (jobType == null)
		{
			jobType = await _jobTypeRpc.GetJobTypeAsync(id);

			if (jobType is not null)
			{
				await SetEntityAsync(jobType, false);
			}
		}

		return jobType;
	}


	public override async Task DeleteEntityAsync(long id)
	{
		// Removing the entry only after the server call means a thrown RPC error leaves the cache
		// untouched.
		await _jobTypeRpc.DeleteJobTypeAsync(id);
		await RemoveEntityAsync(id);
	}


	public override async Task<JobType2> SaveEntityAsync(JobType2 entity)
	{
		// Taken before the call, since entity is reassigned to the server's saved version.
		var isNew = entity.IsNew();

		entity = await _jobTypeRpc.SaveJobTypeAsync(entity);
		await SetEntityAsync(entity, isNew);

		return entity;
	}



	#region Private methods

	private async Task<List<JobType2>> LoadJobTypesAsync()
	{
		// An unauthenticated context yields an empty list and no RPC call.
		if (_applicationContextProvider.IsAuthenticated)
		{
			return (await _jobTypeRpc.GetJobTypesAsync(_applicationContextProvider.IdCompany))
				.ToList();
		}

		return new List<JobType2>();
	}


	private Task<List<JobType2>> GetOrLoadCachedEntitiesAsync()
	{
		// Load data from service and stores it in cache using StoreKey
		return Cache.GetOrAddAsync(StoreKey, LoadJobTypesAsync, BaseCacheExpiry,
					   async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
	}

	#endregion
}
