using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Zenrinia.Spa.Rpc.Accesses.AccessDayModel;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Accesses;

/// <summary>
/// Shared cache of the current company's access day models under the "access-day-models" store; the list is loaded in
/// one remote call and then updated entry by entry after saves and deletes.
/// </summary>
public class AccessDayModelsSharedStateService(IApplicationContextProvider applicationContextProvider,
    ICacheService cache, IAccessDayModelRpc accessDayModelRpc, ILogger<AccessDayModelsSharedStateService> logger,
    ISharedStateRegistryService sharedStateRegistryService)
    : EntitySharedStateServiceBase<AccessDayModel2>("access-day-models", cache, logger, sharedStateRegistryService)
{
    private readonly IApplicationContextProvider _applicationContextProvider = applicationContextProvider;

    private readonly IAccessDayModelRpc _accessDayModelRpc = accessDayModelRpc;

    public override async Task<IReadOnlyList<AccessDayModel2>> GetEntitiesAsync()
    {
        return (await GetOrLoadCachedEntitiesAsync()).AsReadOnly();
    }

    /// <summary>
    /// Serves from the cache unless forceReload is set. A miss or a forced reload fetches the
    /// single entry remotely and stores it.
    /// </summary>
    public override async Task<AccessDayModel2> GetEntityAsync(long id, bool forceReload)
    {
        var entities = await GetOrLoadCachedEntitiesAsync();

        AccessDayModel2? entity = null;

        if (!forceReload)
            entity = entities.Where(o => o.Id == id).FirstOrDefault();

        if (entity == null)
        {
            entity = await _accessDayModelRpc.GetAccessDayModelAsync(id);

            if (entity != null)
                await SetEntityAsync(entity, false);
        }

        return entity;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // The remote delete runs first, so if it throws the cached entry is kept.
        await _accessDayModelRpc.DeleteAccessDayModelAsync(id);
        await RemoveEntityAsync(id);
    }

    /// <summary>
    /// Always throws: access day models are saved only together with its day bands, through the overload below.
    /// </summary>
    public override Task<AccessDayModel2> SaveEntityAsync(AccessDayModel2 entity)
    {
        throw new NotImplementedException("Use the complete save methods.");
    }

    public async Task<AccessDayModel2> SaveEntityAsync(AccessDayModel2 entity, IEnumerable<AccessDayBand2> dayBands)
    {
        // Read from the input before saving, since the entity is replaced by the one the server
        // returns.
        var isNew = entity.IsNew();
        entity = await _accessDayModelRpc.SaveAccessDayModelAsync(entity, dayBands);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<AccessDayModel2>> LoadEntitiesAsync()
    {
        return (await _accessDayModelRpc.GetAccessDayModelsAsync(_applicationContextProvider.IdCompany)).ToList();
    }

    private Task<List<AccessDayModel2>> GetOrLoadCachedEntitiesAsync()
    {
        // With no company selected there is nothing to load: an empty list is returned and
        // nothing is cached.
        if (!_applicationContextProvider.IdCompanyValue.HasValue)
            return Task.FromResult(new List<AccessDayModel2>());

        return Cache.GetOrAddAsync(StoreKey, LoadEntitiesAsync, BaseCacheExpiry, async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
    }
}
