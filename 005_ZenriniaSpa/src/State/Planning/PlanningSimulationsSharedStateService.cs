/*
 * Caches the current company's planning simulations and forwards single fetches, saves and deletes
 * to the planning simulation RPC. GetOrLoadCachedPlanningSimulationsAsync is the only path to the
 * list: it returns an empty list when there is no company id, and otherwise gets or loads the
 * cache entry under StoreKey. GetEntityAsync searches that list and uses the RPC on a miss or on
 * forceReload. Save and delete update the shared state through the base class only after their RPC
 * call has completed.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Spa.Rpc.Planning.PlanningSimulation;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Planning;

public class PlanningSimulationsSharedStateService : EntitySharedStateServiceBase<PlanningSimulation2>
{
    private readonly IApplicationContextProvider _appContextProvider;
    private readonly IPlanningSimulationRpc _planningSimulationRpc;

    public PlanningSimulationsSharedStateService(IApplicationContextProvider appContextProvider, ICacheService cache, IPlanningSimulationRpc planningSimulationRpc, ILogger<PlanningSimulationsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("planning-simulations", cache, logger, sharedStateRegistryService)
    {
        _appContextProvider = appContextProvider;
        _planningSimulationRpc = planningSimulationRpc;
    }

    /// <summary>
    /// AsReadOnly wraps the cached list itself, so callers cannot change it through this view but
    /// will see later changes made to it.
    /// </summary>
    public override async Task<IReadOnlyList<PlanningSimulation2>> GetEntitiesAsync()
        => (await GetOrLoadCachedPlanningSimulationsAsync()).AsReadOnly();

    public override async Task<PlanningSimulation2?> GetEntityAsync(long id, bool forceReload = false)
    {
        var planningSimulationsInCache = await GetOrLoadCachedPlanningSimulationsAsync();

        PlanningSimulation2? planningSimulation = null;
        if (!forceReload)
        {
            planningSimulation = planningSimulationsInCache.Where(o => o.Id == id).FirstOrDefault();
        }
        if (planningSimulation is null)
        {
            // This is reached on a cache miss or when forceReload skipped the lookup. Only a
            // non-null result is written back with SetEntityAsync.
            planningSimulation = await _planningSimulationRpc.GetPlanningSimulationAsync(id);
            if (planningSimulation is not null)
            {
                await SetEntityAsync(planningSimulation);
            }
        }

        return planningSimulation;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _planningSimulationRpc.DeletePlanningSimulationAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<PlanningSimulation2> SaveEntityAsync(PlanningSimulation2 entity)
    {
        var isNew = entity.IsNew();
        // The saved copy returned by the RPC is what gets stored and returned, not the instance
        // passed in.
        entity = await _planningSimulationRpc.SavePlanningSimulationAsync(entity);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<PlanningSimulation2>> LoadPlanningSimulationsAsync()
        => (await _planningSimulationRpc.GetPlanningSimulationsAsync(_appContextProvider.IdCompany)).ToList();

    private Task<List<PlanningSimulation2>> GetOrLoadCachedPlanningSimulationsAsync()
    {
        if (!_appContextProvider.IdCompanyValue.HasValue)
        {
            return Task.FromResult(new List<PlanningSimulation2>());
        }

        return Cache.GetOrAddAsync(StoreKey, LoadPlanningSimulationsAsync, BaseCacheExpiry, async () =>
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        });
    }
}
