/*
 * Caches the current company's access profiles under the "access-profiles" store and loads them by
 * RPC on the first read. Saves and deletes go to the RPC first, and the cache is updated through
 * the base helpers only after that call succeeds. Reads return an empty list when no company id
 * value is set. Saving needs the overload that takes assigned week models, because the
 * single-argument override throws.
 */
using Blazored.FluentValidation;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Rpc.Accesses.AccessProfile;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Accesses;

public class AccessProfilesSharedStateService(IApplicationContextProvider applicationContextProvider,
    ICacheService cache, IAccessProfileRpc accessProfileRpc, ILogger<AccessProfilesSharedStateService> logger,
    ISharedStateRegistryService sharedStateRegistryService)
    : EntitySharedStateServiceBase<AccessProfile2>("access-profiles", cache, logger, sharedStateRegistryService)
{
    #region Fields

    private readonly IApplicationContextProvider _applicationContextProvider = applicationContextProvider;

    private readonly IAccessProfileRpc _accessProfileRpc = accessProfileRpc;

    #endregion

    #region Methods

    public override async Task<IReadOnlyList<AccessProfile2>> GetEntitiesAsync()
    {
        return (await GetOrLoadCachedEntitiesAsync()).AsReadOnly();
    }

    public override async Task<AccessProfile2?> GetEntityAsync(long id, bool forceReload)
    {
        var accessProfiles = await GetOrLoadCachedEntitiesAsync();

        AccessProfile2? profile = null;

        // With forceReload true the cached copy is skipped and the profile is fetched by RPC,
        // though the list is still loaded first. For example, an id of 7 that is missing from the
        // cache is fetched and then stored.
        if (forceReload is false)
            profile = accessProfiles.Where(o => o.Id == id).FirstOrDefault();

        if (profile is null)
        {
            profile = await _accessProfileRpc.GetAccessProfileAsync(id);

            if (profile is not null)
                await SetEntityAsync(profile);
        }

        return profile;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // The RPC delete runs first, so if it throws, the cached list still holds the profile.
        await _accessProfileRpc.DeleteAccessProfileAsync(id);
        await RemoveEntityAsync(id);
    }

    public override Task<AccessProfile2?> SaveEntityAsync(AccessProfile2 entity)
    {
        throw new NotImplementedException("Use the complete save methods.");
    }

    public async Task<AccessProfile2?> SaveEntityAsync(AccessProfile2 entity, IEnumerable<AssignedWeekModel2> assignedWeekModels)
    {
        try
        {
            // isNew is read before the RPC call, because the returned entity replaces the argument
            // and is the one that gets stored.
            var isNew = entity.IsNew();
            entity = await _accessProfileRpc.SaveAccessProfileAsync(entity, assignedWeekModels);
            await SetEntityAsync(entity, isNew);

            return entity;
        }
        catch (Exception)
        {
            // Any failure while saving or storing resets the shared state through the base class,
            // then rethrows the original exception with its stack.
            await ResetStateAsync();
            throw;
        }
    }
    #endregion

    #region Cache management

    private async Task<List<AccessProfile2>> LoadAccessProfilesAsync()
    {
        var profiles = await _accessProfileRpc.GetAccessProfilesAsync(_applicationContextProvider.IdCompany);
        return profiles.ToList();
    }

    private Task<List<AccessProfile2>> GetOrLoadCachedEntitiesAsync()
    {
        // Without a company id value, nothing is fetched or cached, and each call gets a new empty
        // list.
        if (!_applicationContextProvider.IdCompanyValue.HasValue)
        {
            return Task.FromResult(new List<AccessProfile2>());
        }

        return Cache.GetOrAddAsync(
            StoreKey,
            LoadAccessProfilesAsync,
            BaseCacheExpiry,
            async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
    }

    #endregion
}
