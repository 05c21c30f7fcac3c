/*
 * Keeps the current company's band planning unit positions in a cached shared list and sends
 * reads, saves and deletes through the remote position service. GetEntitiesAsync and
 * GetEntityAsync both start from the list built by the private cache helper. That helper loads
 * every position for the company on demand, or gives back an empty list when no company value is
 * set. Saves and deletes call the remote service first and only then update the shared state
 * through the base class, so a remote call that throws leaves the state as it was.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandPlanningUnitPosition;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.PlanningWithBandShifts
{
    public class BandPlanningUnitsPositionsSharedStateService : EntitySharedStateServiceBase<BandPlanningUnitPosition2>
    {
        private readonly IApplicationContextProvider _applicationContextProvider;
        private readonly IBandPlanningUnitPositionRpc _bandPlanningUnitPositionRpc;

        public BandPlanningUnitsPositionsSharedStateService(
            IApplicationContextProvider applicationContextProvider, 
            ICacheService cache, 
            IBandPlanningUnitPositionRpc bandPlanningUnitPositionRpc, 
            ILogger<BandPlanningUnitsPositionsSharedStateService> logger, 
            ISharedStateRegistryService sharedStateRegistryService)
            : base("band-planning-unit-positions", cache, logger, sharedStateRegistryService)
        {
            _applicationContextProvider = applicationContextProvider;
            _bandPlanningUnitPositionRpc = bandPlanningUnitPositionRpc;
        }

        public override async Task<IReadOnlyList<BandPlanningUnitPosition2>> GetEntitiesAsync()
        {
            var BandPlanningUnitPositions = await GetOrLoadCachedBandShiftDemandRulesAsync();
            // AsReadOnly wraps the list without copying it, so callers get a view they cannot add
            // to or remove from.
            return BandPlanningUnitPositions.AsReadOnly();
        }

        public override async Task<BandPlanningUnitPosition2?> GetEntityAsync(long id, bool forceReload)
        {
            var BandPlanningUnitPositions = await GetOrLoadCachedBandShiftDemandRulesAsync();
            var BandPlanningUnitPosition = default(BandPlanningUnitPosition2);
            // The list is loaded even when forceReload is true; the flag only skips the lookup in
            // it. Example: id 7 in the list with forceReload false returns the listed item and
            // makes no remote call, while forceReload true fetches id 7 remotely.
            if (!forceReload)
            {
                BandPlanningUnitPosition = BandPlanningUnitPositions.Where(o => o.Id == id).FirstOrDefault();
            }
            if (BandPlanningUnitPosition is null)
            {
                BandPlanningUnitPosition = await _bandPlanningUnitPositionRpc.GetBandPlanningUnitPositionAsync(id);
            }
            // Whichever source supplied the item, it is written back through SetEntityAsync, so a
            // hit in the list is set again too. A null from the remote call is returned without
            // touching state.
            if (BandPlanningUnitPosition is not null)
            {
                await SetEntityAsync(BandPlanningUnitPosition);
            }
            return BandPlanningUnitPosition;
        }

        public override async Task DeleteEntityAsync(long id)
        {
            // The remote delete runs first; if it throws, RemoveEntityAsync is never reached and
            // the item stays in the shared list.
            await _bandPlanningUnitPositionRpc.DeleteBandPlanningUnitPositionAsync(id);
            await RemoveEntityAsync(id);
        }

        public override async Task<BandPlanningUnitPosition2> SaveEntityAsync(BandPlanningUnitPosition2 entity)
        {
            // IsNew is read from the object passed in, before entity is reassigned to the object
            // the save returns, and the flag is then handed to SetEntityAsync.
            var isNew = entity.IsNew();
            entity = await _bandPlanningUnitPositionRpc.SaveBandPlanningUnitPositionAsync(entity);
            await SetEntityAsync(entity, isNew);
            return entity;
        }

        //HELPERS

        private async Task<List<BandPlanningUnitPosition2>> LoadBandShiftDemandRulesAsync()
        {
            // Only used as the loader given to the cache below, which is reached only after the
            // guard has found a company value. ToList turns the remote result into a concrete
            // list.
            var BandPlanningUnitPositions = await _bandPlanningUnitPositionRpc.GetBandPlanningUnitPositionsAsync(_applicationContextProvider.IdCompany);
            return BandPlanningUnitPositions.ToList();
        }

        private Task<List<BandPlanningUnitPosition2>> GetOrLoadCachedBandShiftDemandRulesAsync()
        {
            // Without a company value there is nothing to load, so an empty list is
            // returned and nothing is cached.
            if (!_applicationContextProvider.IdCompanyValue.HasValue)
            {
                return Task.FromResult(new List<BandPlanningUnitPosition2>());
            }
            // The cache is asked for StoreKey with this loader and the base expiry, and the last
            // argument is a callback that raises a state-changed notification with empty event
            // args. The task is returned without awaiting, so callers await the cache call
            // directly.
            return Cache.GetOrAddAsync(StoreKey, LoadBandShiftDemandRulesAsync, BaseCacheExpiry, async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });
        }
    }
}
