using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Rpc.Attendance.BaseVoice;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Attendance;

/// <summary>
/// Shared cache of the current companies group's base voices under the "base-voices" store; the list is loaded in
/// one remote call and then updated entry by entry after saves and deletes.
/// </summary>
public class BaseVoicesSharedStateService(IApplicationContextProvider applicationContextProvider,
    ICacheService cache, IBaseVoiceRpc baseVoiceRpc, ILogger<BaseVoicesSharedStateService> logger,
    ISharedStateRegistryService sharedStateRegistryService)
    : EntitySharedStateServiceBase<BaseVoice2>("base-voices", cache, logger, sharedStateRegistryService)
{
    private readonly IApplicationContextProvider _applicationContextProvider = applicationContextProvider;

    private readonly IBaseVoiceRpc _baseVoiceRpc = baseVoiceRpc;

    public override async Task<IReadOnlyList<BaseVoice2>> GetEntitiesAsync()
    {
        return (await GetOrLoadCachedEntitiesAsync()).AsReadOnly();
    }

    /// <summary>
    /// Serves from the cache unless forceReload is set. A miss or a forced reload fetches the
    /// single entry remotely and stores it.
    /// </summary>
    public override async Task<BaseVoice2> GetEntityAsync(long id, bool forceReload)
    {
        var entities = await GetOrLoadCachedEntitiesAsync();

        BaseVoice2? entity = null;

        if (!forceReload)
            entity = entities.Where(o => o.Id == id).FirstOrDefault();

        if (entity == null)
        {
            entity = await _baseVoiceRpc.GetBaseVoiceAsync(id);

            if (entity != null)
                await SetEntityAsync(entity, false);
        }

        return entity;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // The remote delete runs first, so if it throws the cached entry is kept.
        await _baseVoiceRpc.DeleteBaseVoiceAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<BaseVoice2> SaveEntityAsync(BaseVoice2 entity)
    {
        // Read from the input before saving, since the entity is replaced by the one the server
        // returns.
        var isNew = entity.IsNew();
        entity = await _baseVoiceRpc.SaveBaseVoiceAsync(entity);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<BaseVoice2>> LoadEntitiesAsync()
    {
        return (await _baseVoiceRpc.GetBaseVoicesAsync(_applicationContextProvider.IdCompaniesGroup)).ToList();
    }

    private Task<List<BaseVoice2>> GetOrLoadCachedEntitiesAsync()
    {
        // With no companies group selected there is nothing to load: an empty list is returned and
        // nothing is cached.
        if (!_applicationContextProvider.IdCompaniesGroupValue.HasValue)
            return Task.FromResult(new List<BaseVoice2>());

        return Cache.GetOrAddAsync(StoreKey, LoadEntitiesAsync, BaseCacheExpiry, async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
    }
}
