/*
 * Gives cached, company-scoped access to planning positions, with the planning position RPC as the
 * source and the target of changes. GetOrLoadCachedPlanningPositionsAsync supplies the list behind
 * GetEntitiesAsync and GetEntityAsync. It fills the base class cache entry keyed by StoreKey on
 * demand and passes a callback that raises a state-changed notification. Single lookups use the
 * cached list unless forceReload is set, and they fetch from the RPC on a miss. Saves and deletes
 * go to the RPC before the local state is updated.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Spa.Rpc.Planning.PlanningPosition;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Planning;

public class PlanningPositionsSharedStateService : EntitySharedStateServiceBase<PlanningPosition2>
{
    private readonly IApplicationContextProvider _appContextProvider;
    private readonly IPlanningPositionRpc _planningPositionRpc;

    public PlanningPositionsSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IPlanningPositionRpc planningPositionRpc, ILogger<PlanningPositionsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("planning-positions", cache, logger, sharedStateRegistryService)
    {
        _appContextProvider = applicationContextProvider;
        _planningPositionRpc = planningPositionRpc;
    }

    public override async Task<IReadOnlyList<PlanningPosition2>> GetEntitiesAsync()
        => (await GetOrLoadCachedPlanningPositionsAsync()).AsReadOnly();

    public override async Task<PlanningPosition2?> GetEntityAsync(long id, bool forceReload = false)
    {
        var planningPositionsInCache = await GetOrLoadCachedPlanningPositionsAsync();

        PlanningPosition2? planningPosition = null;
        if (!forceReload)
        {
            planningPosition = planningPositionsInCache.Where(o => o.Id == id).FirstOrDefault();
        }
        if (planningPosition is null)
        {
            planningPosition = await _planningPositionRpc.GetPlanningPositionAsync(id);
            if (planningPosition is not null)
            {
                await SetEntityAsync(planningPosition);
            }
        }

        return planningPosition;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // The server delete comes first; if it throws, RemoveEntityAsync is never reached and the
        // position stays in the shared state.
        await _planningPositionRpc.DeletePlanningPositionAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<PlanningPosition2> SaveEntityAsync(PlanningPosition2 entity)
    {
        // This is captured before the RPC replaces the entity with the saved copy it returns.
        var isNew = entity.IsNew();
        entity = await _planningPositionRpc.SavePlanningPositionAsync(entity);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<PlanningPosition2>> LoadPlanningPositionsAsync()
        => (await _planningPositionRpc.GetPlanningPositionsAsync(_appContextProvider.IdCompany)).ToList();

    private Task<List<PlanningPosition2>> GetOrLoadCachedPlanningPositionsAsync()
    {
        // Without a company id this returns an empty list at once, with no RPC call and no cache
        // entry.
        if (!_appContextProvider.IdCompanyValue.HasValue)
        {
            return Task.FromResult(new List<PlanningPosition2>());
        }

        // The lambda is the callback that GetOrAddAsync takes; it sends a generic
        // StateChangedEventArgs through NotifyStateChangedAsync.
        return Cache.GetOrAddAsync(StoreKey, LoadPlanningPositionsAsync, BaseCacheExpiry, async () =>
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        });
    }
}
