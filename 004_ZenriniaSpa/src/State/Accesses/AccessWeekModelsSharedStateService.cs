/*
 * Caches the current company's access week models under the "access-week-models" store, loading
 * them by RPC on the first read. The cache is kept in step after each save or delete, and only
 * once the RPC has succeeded. Reads return an empty list when no company id value is set.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Rpc.Accesses.AccessWeekModel;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Accesses;

public class AccessWeekModelsSharedStateService(IApplicationContextProvider applicationContextProvider,
    ICacheService cache, IAccessWeekModelRpc accessWeekModelRpc, ILogger<AccessWeekModelsSharedStateService> logger,
    ISharedStateRegistryService sharedStateRegistryService)
    : EntitySharedStateServiceBase<AccessWeekModel2>("access-week-models", cache, logger, sharedStateRegistryService)
{
    #region Fields

    private readonly IApplicationContextProvider _applicationContextProvider = applicationContextProvider;

    private readonly IAccessWeekModelRpc _accessWeekModelRpc = accessWeekModelRpc;

    #endregion

    #region Methods

    public override async Task<IReadOnlyList<AccessWeekModel2>> GetEntitiesAsync()
    {
        return (await GetOrLoadCachedEntitiesAsync()).AsReadOnly();
    }

    public override async Task<AccessWeekModel2?> GetEntityAsync(long id, bool forceReload)
    {
        var breakWeekModels = await GetOrLoadCachedEntitiesAsync();

        AccessWeekModel2? profile = null;

        // forceReload skips the cached copy. A model found by RPC is written back into the cache,
        // while a null result leaves the cache untouched.
        if (forceReload is false)
            profile = breakWeekModels.Where(o => o.Id == id).FirstOrDefault();

        if (profile is null)
        {
            profile = await _accessWeekModelRpc.GetAccessWeekModelAsync(id);

            if (profile is not null)
                await SetEntityAsync(profile);
        }

        return profile;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // Deleting remotely before removing locally keeps the cache unchanged if the RPC throws.
        await _accessWeekModelRpc.DeleteAccessWeekModelAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<AccessWeekModel2?> SaveEntityAsync(AccessWeekModel2 entity)
    {
        // Unlike the access-profile save, a failure here propagates without resetting the shared
        // state. isNew is taken before the returned entity replaces the argument.
        var isNew = entity.IsNew();
        entity = await _accessWeekModelRpc.SaveAccessWeekModelAsync(entity);
        await SetEntityAsync(entity, isNew);

        return entity;
    }


    #endregion

    #region Cache management

    private async Task<List<AccessWeekModel2>> LoadAccessWeekModelsAsync()
    {
        var models = await _accessWeekModelRpc.GetAccessWeekModelsAsync(_applicationContextProvider.IdCompany);
        return models.ToList();
    }

    private Task<List<AccessWeekModel2>> GetOrLoadCachedEntitiesAsync()
    {
        if (!_applicationContextProvider.IdCompanyValue.HasValue)
        {
            return Task.FromResult(new List<AccessWeekModel2>());
        }

        // The last argument is a callback that raises a state-changed notification through the
        // base class with empty event arguments.
        return Cache.GetOrAddAsync(
                   StoreKey,
                   LoadAccessWeekModelsAsync,
                   BaseCacheExpiry,
                   async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
    }

    #endregion
}
