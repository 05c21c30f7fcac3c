/*
 * Caches the companies group's custom computation profiles and keeps that list in step with calls
 * to the profile RPC. Reads go through GetOrLoadCachedCustomComputationProfilesAsync, which loads
 * through the cache with LoadCustomComputationProfilesAsync. A single profile is looked up in that
 * list and fetched from the RPC on a miss or a forced reload. Saving needs the computed voice
 * items, so only the two-argument overload works. A failed save resets the whole state before the
 * exception is rethrown.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Rpc.Timetables.CustomComputationProfiles;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Timetables;

public class CustomComputationProfilesSharedStateService : EntitySharedStateServiceBase<CustomComputationProfile>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly ICustomComputationProfileRpc _customComputationProfileRpc;

    public CustomComputationProfilesSharedStateService(
        IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        ICustomComputationProfileRpc customComputationProfileRpc,
        ILogger<CustomComputationProfilesSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService) : base(
        "custom-computation-profiles",
        cache,
        logger,
        sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _customComputationProfileRpc = customComputationProfileRpc;
    }

    public override async Task<IReadOnlyList<CustomComputationProfile>> GetEntitiesAsync()
    {
        var result = await GetOrLoadCachedCustomComputationProfilesAsync();
        return result.AsReadOnly();
    }

    public override async Task<CustomComputationProfile> GetEntityAsync(long id, bool forceReload)
    {
        // A missing companies-group value yields an empty list here, so every lookup then goes to
        // the RPC.
        List<CustomComputationProfile> customComputationProfiles = await GetOrLoadCachedCustomComputationProfilesAsync();
        CustomComputationProfile? timeProfile = null;

        if (!forceReload)
        {
            // Not searched when forceReload is set; FirstOrDefault returns the first profile with
            // the id.
            timeProfile = customComputationProfiles.Where(o => o.Id == id).FirstOrDefault();
        }

        if (timeProfile == null)
        {
            // Only a non-null profile from the RPC reaches SetEntityAsync; otherwise null is
            // returned despite the non-nullable return type.
            timeProfile = await _customComputationProfileRpc.GetCustomComputationProfileAsync(id);

            if (timeProfile != null)
            {
                await SetEntityAsync(timeProfile, false);
            }
        }

        return timeProfile!;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // The RPC delete runs first, so a failure there leaves the profile in local state.
        await _customComputationProfileRpc.DeleteCustomComputationProfileAsync(id);
        await RemoveEntityAsync(id);
    }

    public override Task<CustomComputationProfile> SaveEntityAsync(CustomComputationProfile entity)
    {
        // Always throws, so callers must use the overload that also takes the computed voice
        // items.
        throw new NotImplementedException("Use the complete save methods.");
    }

    public async Task<CustomComputationProfile> SaveEntityAsync(CustomComputationProfile entity, IEnumerable<CustomComputationProfileItem> computedVoiceItems)
    {
        try
        {
            // Read before the RPC call, which replaces entity with the saved instance and so
            // decides the flag passed to SetEntityAsync.
            var isNew = entity.IsNew();
            entity = await _customComputationProfileRpc.SaveCustomComputationProfileAsync(entity, computedVoiceItems);

            await SetEntityAsync(entity, isNew);

            return entity;
        }
        catch
        {
            // Any failure, from the RPC or from SetEntityAsync, triggers ResetStateAsync before
            // the same exception is rethrown, so the caller still sees it.
            await ResetStateAsync();
            throw;
        }
    }

    private async Task<List<CustomComputationProfile>> LoadCustomComputationProfilesAsync()
    {
        return (await _customComputationProfileRpc.GetCustomComputationProfilesAsync(_applicationContextProvider.IdCompaniesGroup)).ToList();
    }

    private Task<List<CustomComputationProfile>> GetOrLoadCachedCustomComputationProfilesAsync()
    {
        if (_applicationContextProvider.IdCompaniesGroupValue == null)
        {
            return Task.FromResult(new List<CustomComputationProfile>());
        }

        // The loader runs under StoreKey with BaseCacheExpiry, and the last argument is a callback
        // that raises NotifyStateChangedAsync.
        return Cache.GetOrAddAsync(
            StoreKey,
            LoadCustomComputationProfilesAsync,
            BaseCacheExpiry,
            async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
    }
}
