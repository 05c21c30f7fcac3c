using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Rpc.Attendance.TotalizerDefinition;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Attendance;

/// <summary>
/// Shared cache of the current companies group's totalizer definitions under the "totalizer-definitions" store; the list is loaded in
/// one remote call and then updated entry by entry after saves and deletes.
/// </summary>
public class TotalizerDefinitionsSharedStateService(IApplicationContextProvider applicationContextProvider,
    ICacheService cache, ITotalizerDefinitionRpc totalizerDefinitionRpc, ILogger<TotalizerDefinitionsSharedStateService> logger,
    ISharedStateRegistryService sharedStateRegistryService)
    : EntitySharedStateServiceBase<TotalizerDefinition2>("totalizer-definitions", cache, logger, sharedStateRegistryService)
{
    private readonly IApplicationContextProvider _applicationContextProvider = applicationContextProvider;

    private readonly ITotalizerDefinitionRpc _totalizerDefinitionRpc = totalizerDefinitionRpc;

    public override async Task<IReadOnlyList<TotalizerDefinition2>> GetEntitiesAsync()
    {
        return (await GetOrLoadCachedEntitiesAsync()).AsReadOnly();
    }

    /// <summary>
    /// Serves from the cache unless forceReload is set. A miss or a forced reload fetches the
    /// single entry remotely and stores it.
    /// </summary>
    public override async Task<TotalizerDefinition2> GetEntityAsync(long id, bool forceReload)
    {
        var entities = await GetOrLoadCachedEntitiesAsync();

        TotalizerDefinition2? entity = null;

        if (!forceReload)
            entity = entities.Where(o => o.Id == id).FirstOrDefault();

        if (entity == null)
        {
            entity = await _totalizerDefinitionRpc.GetTotalizerDefinitionAsync(id);

            if (entity != null)
                await SetEntityAsync(entity, false);
        }

        return entity;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // The remote delete runs first, so if it throws the cached entry is kept.
        await _totalizerDefinitionRpc.DeleteTotalizerDefinitionAsync(id);
        await RemoveEntityAsync(id);
    }

    /// <summary>
    /// Always throws: totalizer definitions are saved only together with its voices, through the overload below.
    /// </summary>
    public override Task<TotalizerDefinition2> SaveEntityAsync(TotalizerDefinition2 entity)
    {
        throw new NotImplementedException("Use the complete save methods.");
    }

    public async Task<TotalizerDefinition2> SaveEntityAsync(TotalizerDefinition2 entity, IEnumerable<TotalizerVoice2> voices)
    {
        // Read from the input before saving, since the entity is replaced by the one the server
        // returns.
        var isNew = entity.IsNew();
        entity = await _totalizerDefinitionRpc.SaveTotalizerDefinitionAsync(entity, voices);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<TotalizerDefinition2>> LoadEntitiesAsync()
    {
        return (await _totalizerDefinitionRpc.GetTotalizerDefinitionsAsync(_applicationContextProvider.IdCompaniesGroup)).ToList();
    }

    private Task<List<TotalizerDefinition2>> GetOrLoadCachedEntitiesAsync()
    {
        // With no companies group selected there is nothing to load: an empty list is returned and
        // nothing is cached.
        if (!_applicationContextProvider.IdCompaniesGroupValue.HasValue)
            return Task.FromResult(new List<TotalizerDefinition2>());

        return Cache.GetOrAddAsync(StoreKey, LoadEntitiesAsync, BaseCacheExpiry, async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
    }
}
