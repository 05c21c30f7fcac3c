/*
 * Caches the companies group's time profiles and routes lookups, saves and deletes through the
 * time-profile RPC. GetOrLoadCachedTimeProfilesAsync supplies the list, loading it through the
 * cache with LoadTimeProfilesAsync when a companies-group value is present. A profile can only be
 * saved together with its items, so the single-argument save throws.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Rpc.Timetables.TimeProfile;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Timetables;

public class TimeProfilesSharedStateService : EntitySharedStateServiceBase<TimeProfile2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly ITimeProfileRpc _timeProfileRpc;

    public TimeProfilesSharedStateService(
        IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        ITimeProfileRpc timeProfileRpc,
        ILogger<TimeProfilesSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService) : base(
        "time-profiles",
        cache,
        logger,
        sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _timeProfileRpc = timeProfileRpc;
    }

    public override async Task<IReadOnlyList<TimeProfile2>> GetEntitiesAsync()
    {
        var result = await GetOrLoadCachedTimeProfilesAsync();
        // A read-only view over the list, not a copy.
        return result.AsReadOnly();
    }

    public override async Task<TimeProfile2> GetEntityAsync(long id, bool forceReload)
    {
        List<TimeProfile2> timeProfiles = await GetOrLoadCachedTimeProfilesAsync();
        TimeProfile2? timeProfile = null;

        if (!forceReload)
        {
            // Searched only without forceReload; the first profile with a matching id is taken.
            timeProfile = timeProfiles.Where(o => o.Id == id).FirstOrDefault();
        }

        if (timeProfile == null)
        {
            timeProfile = await _timeProfileRpc.GetTimeProfileAsync(id);
        }

        // Outside the miss branch, so a profile found in the cached list is also passed to
        // SetEntityAsync, not only one fetched from the RPC; if both are null, null is returned.
        if (timeProfile != null)
        {
            await SetEntityAsync(timeProfile, false);
        }

        return timeProfile!;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // RemoveEntityAsync runs only after the RPC delete succeeds.
        await _timeProfileRpc.DeleteTimeProfileAsync(id);
        await RemoveEntityAsync(id);
    }

    public override Task<TimeProfile2> SaveEntityAsync(TimeProfile2 entity)
    {
        // Always throws; callers must use the overload that takes the profile items.
        throw new NotImplementedException("Saving the time profile without its profile items is not supported.");
    }

    public async Task<TimeProfile2> SaveEntityAsync(TimeProfile2 entity, IEnumerable<TimeProfileItem2> profileItems)
    {
        // Taken before the RPC call replaces entity with the saved instance.
        var isNew = entity.IsNew();
        entity = await _timeProfileRpc.SaveTimeProfileAsync(entity, profileItems);

        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<TimeProfile2>> LoadTimeProfilesAsync()
    {
        return (await _timeProfileRpc.GetTimeProfilesAsync(_applicationContextProvider.IdCompaniesGroup)).ToList();
    }

    private Task<List<TimeProfile2>> GetOrLoadCachedTimeProfilesAsync()
    {
        // With no companies-group value an empty list is returned, the cache and the RPC are
        // skipped, and GetEntityAsync then always asks the RPC.
        if (_applicationContextProvider.IdCompaniesGroupValue == null)
        {
            return Task.FromResult(new List<TimeProfile2>());
        }

        return Cache.GetOrAddAsync(
            StoreKey,
            LoadTimeProfilesAsync,
            BaseCacheExpiry,
            async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
    }
}
