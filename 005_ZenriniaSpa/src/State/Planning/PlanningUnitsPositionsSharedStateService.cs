/*
 * Caches the current company's planning unit positions and sends single fetches, saves and deletes
 * through the planning unit position RPC. The list comes from
 * GetOrLoadCachedShiftDemandRulesAsync, which calls LoadShiftDemandRulesAsync when the cache entry
 * under StoreKey has to be filled. GetEntityAsync uses that list first and the RPC second. It then
 * passes any non-null result to SetEntityAsync, including an entity that was already found in the
 * cache. Saves and deletes go to the RPC before the base class state is updated.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Spa.Rpc.Planning.PlanningUnitPosition;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Planning;

public class PlanningUnitsPositionsSharedStateService : EntitySharedStateServiceBase<PlanningUnitPosition2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IPlanningUnitPositionRpc _planningUnitPositionRpc;

    public PlanningUnitsPositionsSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IPlanningUnitPositionRpc planningUnitPositionRpc, ILogger<PlanningUnitsPositionsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("planning-unit-positions", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _planningUnitPositionRpc = planningUnitPositionRpc;
    }

    public override async Task<IReadOnlyList<PlanningUnitPosition2>> GetEntitiesAsync()
        => (await GetOrLoadCachedShiftDemandRulesAsync()).AsReadOnly();

    public override async Task<PlanningUnitPosition2?> GetEntityAsync(long id, bool forceReload = false)
    {
        var planningUnitPositionInCache = await GetOrLoadCachedShiftDemandRulesAsync();

        PlanningUnitPosition2? planningUnitPosition = null;
        // If forceReload is true the cached match is ignored, so the RPC always supplies the
        // result.
        if (!forceReload)
        {
            planningUnitPosition = planningUnitPositionInCache.Where(o => o.Id == id).FirstOrDefault();
        }
        if (planningUnitPosition is null)
        {
            planningUnitPosition = await _planningUnitPositionRpc.GetPlanningUnitPositionAsync(id);
        }
        // This sits outside the miss branch, so a cache hit is also handed to SetEntityAsync. For
        // example, a cached id 5 is found and then set again; a null from both sources is returned
        // with no state call.
        if (planningUnitPosition is not null)
        {
            await SetEntityAsync(planningUnitPosition);
        }

        return planningUnitPosition;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _planningUnitPositionRpc.DeletePlanningUnitPositionAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<PlanningUnitPosition2> SaveEntityAsync(PlanningUnitPosition2 entity)
    {
        // This is taken before the RPC call, because the entity variable is then reassigned to the
        // RPC's returned copy.
        var isNew = entity.IsNew();
        entity = await _planningUnitPositionRpc.SavePlanningUnitPositionAsync(entity);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<PlanningUnitPosition2>> LoadShiftDemandRulesAsync()
        => (await _planningUnitPositionRpc.GetPlanningUnitPositionsAsync(_applicationContextProvider.IdCompany)).ToList();

    private Task<List<PlanningUnitPosition2>> GetOrLoadCachedShiftDemandRulesAsync()
    {
        // Without a company id an empty list is returned, and no RPC call or cache entry is made.
        if (!_applicationContextProvider.IdCompanyValue.HasValue)
        {
            return Task.FromResult(new List<PlanningUnitPosition2>());
        }

        return Cache.GetOrAddAsync(StoreKey, LoadShiftDemandRulesAsync, BaseCacheExpiry, async () =>
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        });
    }
}
