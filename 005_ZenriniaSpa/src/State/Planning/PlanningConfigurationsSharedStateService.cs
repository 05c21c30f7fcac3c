/*
 * Keeps the current company's planning configurations in a shared cache and sends reads, saves and
 * deletes through the planning configuration RPC. Every read first gets the whole list from
 * GetOrLoadCachedPlanningConfigurationsAsync, which loads it through the RPC under the base
 * class's StoreKey and expiry. A single lookup that misses falls back to the RPC and passes what
 * it finds to SetEntityAsync. Saves and deletes call the RPC first and only then update the shared
 * state, so an exception from the RPC stops the state change.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Spa.Rpc.Planning.PlanningConfiguration;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Planning;

public class PlanningConfigurationsSharedStateService : EntitySharedStateServiceBase<PlanningConfiguration2>
{
    private readonly IApplicationContextProvider _appContextProvider;
    private readonly IPlanningConfigurationRpc _planningConfigurationRpc;

    public PlanningConfigurationsSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IPlanningConfigurationRpc planningConfigurationRpc, ILogger<PlanningConfigurationsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("planning-configurations", cache, logger, sharedStateRegistryService)
    {
        _appContextProvider = applicationContextProvider;
        _planningConfigurationRpc = planningConfigurationRpc;
    }

    public override async Task<IReadOnlyList<PlanningConfiguration2>> GetEntitiesAsync()
        => (await GetOrLoadCachedPlanningConfigurationsAsync()).AsReadOnly();

    /// <summary>
    /// When forceReload is false the id is looked up in the cached list, and the first match wins.
    /// When it is true that lookup is skipped, but the full list is still loaded first. Either way
    /// a miss goes to the RPC: if id 42 is not cached, it is fetched from the server and stored. A
    /// null result is returned without touching the state.
    /// </summary>
    public override async Task<PlanningConfiguration2?> GetEntityAsync(long id, bool forceReload = false)
    {
        var planningConfigurationsInCache = await GetOrLoadCachedPlanningConfigurationsAsync();

        PlanningConfiguration2? planningConfiguration = null;
        if (!forceReload)
        {
            planningConfiguration = planningConfigurationsInCache.Where(o => o.Id == id).FirstOrDefault();
        }
        if (planningConfiguration is null)
        {
            planningConfiguration = await _planningConfigurationRpc.GetPlanningConfigurationAsync(id);
            if (planningConfiguration is not null)
            {
                await SetEntityAsync(planningConfiguration);
            }
        }

        return planningConfiguration;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _planningConfigurationRpc.DeletePlanningConfigurationAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<PlanningConfiguration2> SaveEntityAsync(PlanningConfiguration2 entity)
    {
        // This is read before the save because the RPC's returned instance replaces the argument,
        // so the flag passed on describes the entity as it was sent.
        var isNew = entity.IsNew();
        entity = await _planningConfigurationRpc.SavePlanningConfigurationAsync(entity);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<PlanningConfiguration2>> LoadPlanningConfigurationsAsync()
        => (await _planningConfigurationRpc.GetPlanningConfigurationsAsync(_appContextProvider.IdCompany)).ToList();

    private Task<List<PlanningConfiguration2>> GetOrLoadCachedPlanningConfigurationsAsync()
    {
        // With no company id, nothing is loaded or cached and each call gets a fresh empty list.
        if (!_appContextProvider.IdCompanyValue.HasValue)
        {
            return Task.FromResult(new List<PlanningConfiguration2>());
        }

        return Cache.GetOrAddAsync(StoreKey, LoadPlanningConfigurationsAsync, BaseCacheExpiry, async () =>
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        });
    }
}
