using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Rpc.Attendance.ComputedVoice;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Attendance;

/// <summary>
/// Shared cache of the current companies group's computed voices under the "computed-voices" store; the list is loaded in
/// one remote call and then updated entry by entry after saves and deletes.
/// </summary>
public class ComputedVoicesSharedStateService(IApplicationContextProvider applicationContextProvider,
    ICacheService cache, IComputedVoiceRpc computedVoiceRpc, ILogger<ComputedVoicesSharedStateService> logger,
    ISharedStateRegistryService sharedStateRegistryService)
    : EntitySharedStateServiceBase<ComputedVoice2>("computed-voices", cache, logger, sharedStateRegistryService)
{
    private readonly IApplicationContextProvider _applicationContextProvider = applicationContextProvider;

    private readonly IComputedVoiceRpc _computedVoiceRpc = computedVoiceRpc;

    public override async Task<IReadOnlyList<ComputedVoice2>> GetEntitiesAsync()
    {
        return (await GetOrLoadCachedEntitiesAsync()).AsReadOnly();
    }

    /// <summary>
    /// Serves from the cache unless forceReload is set. A miss or a forced reload fetches the
    /// single entry remotely and stores it.
    /// </summary>
    public override async Task<ComputedVoice2> GetEntityAsync(long id, bool forceReload)
    {
        var entities = await GetOrLoadCachedEntitiesAsync();

        ComputedVoice2? entity = null;

        if (!forceReload)
            entity = entities.Where(o => o.Id == id).FirstOrDefault();

        if (entity == null)
        {
            entity = await _computedVoiceRpc.GetComputedVoiceAsync(id);

            if (entity != null)
                await SetEntityAsync(entity, false);
        }

        return entity;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // The remote delete runs first, so if it throws the cached entry is kept.
        await _computedVoiceRpc.DeleteComputedVoiceAsync(id);
        await RemoveEntityAsync(id);
    }

    /// <summary>
    /// Always throws: computed voices are saved only together with its items, through the overload below.
    /// </summary>
    public override Task<ComputedVoice2> SaveEntityAsync(ComputedVoice2 entity)
    {
        throw new NotImplementedException("Use the complete save methods.");
    }

    public async Task<ComputedVoice2> SaveEntityAsync(ComputedVoice2 entity, IEnumerable<ComputedVoiceItem2> computedVoiceItems)
    {
        // Read from the input before saving, since the entity is replaced by the one the server
        // returns.
        var isNew = entity.IsNew();
        entity = await _computedVoiceRpc.SaveComputedVoiceAsync(entity, computedVoiceItems);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<ComputedVoice2>> LoadEntitiesAsync()
    {
        return (await _computedVoiceRpc.GetComputedVoicesAsync(_applicationContextProvider.IdCompaniesGroup)).ToList();
    }

    private Task<List<ComputedVoice2>> GetOrLoadCachedEntitiesAsync()
    {
        // With no companies group selected there is nothing to load: an empty list is returned and
        // nothing is cached.
        if (!_applicationContextProvider.IdCompaniesGroupValue.HasValue)
            return Task.FromResult(new List<ComputedVoice2>());

        return Cache.GetOrAddAsync(StoreKey, LoadEntitiesAsync, BaseCacheExpiry, async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
    }
}
