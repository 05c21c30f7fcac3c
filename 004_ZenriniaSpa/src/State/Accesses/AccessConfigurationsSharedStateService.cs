using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Zenrinia.Spa.Rpc.Accesses.AccessConfiguration;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Accesses;

/// <summary>
/// Shared cache of the current company's access configurations under the "access-configurations" store; the list is loaded in
/// one remote call and then updated entry by entry after saves and deletes.
/// </summary>
public class AccessConfigurationsSharedStateService(IApplicationContextProvider applicationContextProvider,
    ICacheService cache, IAccessConfigurationRpc accessConfigurationRpc, ILogger<AccessConfigurationsSharedStateService> logger,
    ISharedStateRegistryService sharedStateRegistryService)
    : EntitySharedStateServiceBase<AccessConfiguration2>("access-configurations", cache, logger, sharedStateRegistryService)
{
    private readonly IApplicationContextProvider _applicationContextProvider = applicationContextProvider;

    private readonly IAccessConfigurationRpc _accessConfigurationRpc = accessConfigurationRpc;

    public override async Task<IReadOnlyList<AccessConfiguration2>> GetEntitiesAsync()
    {
        return (await GetOrLoadCachedEntitiesAsync()).AsReadOnly();
    }

    /// <summary>
    /// Serves from the cache unless forceReload is set. A miss or a forced reload fetches the
    /// single entry remotely and stores it.
    /// </summary>
    public override async Task<AccessConfiguration2> GetEntityAsync(long id, bool forceReload)
    {
        var entities = await GetOrLoadCachedEntitiesAsync();

        AccessConfiguration2? entity = null;

        if (!forceReload)
            entity = entities.Where(o => o.Id == id).FirstOrDefault();

        if (entity == null)
        {
            entity = await _accessConfigurationRpc.GetAccessConfigurationAsync(id);

            if (entity != null)
                await SetEntityAsync(entity, false);
        }

        return entity;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // The remote delete runs first, so if it throws the cached entry is kept.
        await _accessConfigurationRpc.DeleteAccessConfigurationAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<AccessConfiguration2> SaveEntityAsync(AccessConfiguration2 entity)
    {
        // Read from the input before saving, since the entity is replaced by the one the server
        // returns.
        var isNew = entity.IsNew();
        entity = await _accessConfigurationRpc.SaveAccessConfigurationAsync(entity);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<AccessConfiguration2>> LoadEntitiesAsync()
    {
        return (await _accessConfigurationRpc.GetAccessConfigurationsAsync(_applicationContextProvider.IdCompany)).ToList();
    }

    private Task<List<AccessConfiguration2>> GetOrLoadCachedEntitiesAsync()
    {
        // With no company selected there is nothing to load: an empty list is returned and
        // nothing is cached.
        if (!_applicationContextProvider.IdCompanyValue.HasValue)
            return Task.FromResult(new List<AccessConfiguration2>());

        return Cache.GetOrAddAsync(StoreKey, LoadEntitiesAsync, BaseCacheExpiry, async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
    }
}
