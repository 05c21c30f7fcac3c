/*
 * Caches the current company's planning units and routes single fetches, saves and deletes through
 * the planning unit RPC. GetOrLoadCachedPlanningUnitsAsync supplies the list: it is empty when
 * there is no company id, and otherwise it comes from the cache entry under StoreKey, loaded by
 * LoadPlanningUnitsAsync. GetEntityAsync reads from that list and falls back to the RPC, and
 * GetPlanningUnitsSpacedItemsAsync builds label items from it. Writes reach the RPC before the
 * shared state changes.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Rpc.Planning.PlanningUnit;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using Zenrinia.Spa.Util.DomainModel.Planning;

namespace Zenrinia.Spa.State.Planning;

public class PlanningUnitsSharedStateService : EntitySharedStateServiceBase<PlanningUnit2>
{
    private readonly IApplicationContextProvider _appContextProvider;
    private readonly IPlanningUnitRpc _planningUnitRpc;

    public PlanningUnitsSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IPlanningUnitRpc planningUnitRpc, ILogger<PlanningUnitsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) :
        base("planning-units", cache, logger, sharedStateRegistryService)
    {
        _appContextProvider = applicationContextProvider;
        _planningUnitRpc = planningUnitRpc;
    }

    /// <summary>
    /// Units with HideFromLists set are dropped before the rest go to
    /// PlanningUnitUtil.CreatePlanningUnitsSpacedItems. A company with no id yields an empty input
    /// list.
    /// </summary>
    public async Task<IEnumerable<LongValueLabel>> GetPlanningUnitsSpacedItemsAsync()
        => PlanningUnitUtil.CreatePlanningUnitsSpacedItems((await GetEntitiesAsync()).Where(o => !o.HideFromLists).ToList());

    public override async Task<IReadOnlyList<PlanningUnit2>> GetEntitiesAsync()
        => (await GetOrLoadCachedPlanningUnitsAsync()).AsReadOnly();

    public override async Task<PlanningUnit2?> GetEntityAsync(long id, bool forceReload = false)
    {
        var planningUnitsInCache = await GetOrLoadCachedPlanningUnitsAsync();

        PlanningUnit2? planningUnit = null;
        if (!forceReload)
        {
            // If the id appears more than once, FirstOrDefault takes the first one in cache order.
            planningUnit = planningUnitsInCache.Where(o => o.Id == id).FirstOrDefault();
        }
        if (planningUnit is null)
        {
            // Only a result fetched here is written back; a hit found in the cache is returned as
            // it is.
            planningUnit = await _planningUnitRpc.GetPlanningUnitAsync(id);
            if (planningUnit is not null)
            {
                await SetEntityAsync(planningUnit);
            }
        }

        return planningUnit;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // If this throws, the unit remains in the shared state, because the removal runs only
        // after a successful server delete.
        await _planningUnitRpc.DeletePlanningUnitAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<PlanningUnit2> SaveEntityAsync(PlanningUnit2 entity)
    {
        var isNew = entity.IsNew();
        entity = await _planningUnitRpc.SavePlanningUnitAsync(entity);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<PlanningUnit2>> LoadPlanningUnitsAsync()
        => (await _planningUnitRpc.GetPlanningUnitsAsync(_appContextProvider.IdCompany)).ToList();

    private Task<List<PlanningUnit2>> GetOrLoadCachedPlanningUnitsAsync()
    {
        if (!_appContextProvider.IdCompanyValue.HasValue)
        {
            return Task.FromResult(new List<PlanningUnit2>());
        }

        return Cache.GetOrAddAsync(StoreKey, LoadPlanningUnitsAsync, BaseCacheExpiry, async () =>
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        });
    }
}
