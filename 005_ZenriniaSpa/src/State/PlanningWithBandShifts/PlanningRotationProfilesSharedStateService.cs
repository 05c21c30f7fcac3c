/*
 * Caches the current company's planning rotation profiles as a shared list and routes reads, saves
 * and deletes through the remote rotation-profile service. Reads start from the list that the
 * private helper loads on demand, or from an empty list without a company value. Unlike a hit in
 * the cached list, a profile fetched by id from the remote service is also written into the shared
 * state. A profile is saved only together with its rotation periods, and the single-argument save
 * from the base class throws.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.PlanningRotationProfile;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.PlanningWithBandShifts
{
    public class PlanningRotationProfilesSharedStateService : EntitySharedStateServiceBase<PlanningRotationProfile2>
    {
        private readonly IApplicationContextProvider _appContextProvider;
        private readonly IPlanningRotationProfileRpc _planningRotationProfileRpc;

        public PlanningRotationProfilesSharedStateService(
            IApplicationContextProvider appContextPorvider, 
            ICacheService cache, 
            IPlanningRotationProfileRpc planningRotationProfileRpc, 
            ILogger<PlanningRotationProfilesSharedStateService> logger, 
            ISharedStateRegistryService sharedStateRegistryService)

            : base("planning-rotation-profiles", cache, logger, sharedStateRegistryService)
        {
            _appContextProvider = appContextPorvider;
            _planningRotationProfileRpc = planningRotationProfileRpc;
        }

        public override async Task<IReadOnlyList<PlanningRotationProfile2>> GetEntitiesAsync()
        {
            var planningRotationProfiles = await GetOrLoadCachedPlanningRotationProfilesAsync();
            // AsReadOnly wraps the list without copying it, so callers cannot add or remove
            // entries through it.
            return planningRotationProfiles.AsReadOnly();
        }

        public override async Task<PlanningRotationProfile2?> GetEntityAsync(long id, bool forceReload)
        {
            var planningRotationProfiles = await GetOrLoadCachedPlanningRotationProfilesAsync();
            var planningRotationProfile = default(PlanningRotationProfile2);
            // forceReload only skips this lookup; the list above is loaded either way.
            if (!forceReload)
            {
                planningRotationProfile = planningRotationProfiles.Where(data => data.Id == id).FirstOrDefault();
            }
            if (planningRotationProfile is null)
            {
                planningRotationProfile = await _planningRotationProfileRpc.GetPlanningRotationProfileAsync(id);
                // Only a profile fetched remotely goes through SetEntityAsync. One found in the
                // list is returned as it is, and a null from the remote call changes nothing.
                if (planningRotationProfile is not null)
                {
                    await SetEntityAsync(planningRotationProfile);
                }
            }
            return planningRotationProfile;
        }

        public override async Task DeleteEntityAsync(long id)
        {
            // If the remote delete throws, RemoveEntityAsync is skipped and the profile stays in
            // the shared list.
            await _planningRotationProfileRpc.DeletePlanningRotationProfileAsync(id);
            await RemoveEntityAsync(id);
        }

        public async Task<PlanningRotationProfile2> SaveEntityAsync(PlanningRotationProfile2 entity, IEnumerable<PlanningRotationPeriod2> items)
        {
            // isNew is taken from the profile passed in, before entity is reassigned to the result
            // of the remote save. The periods go only to the remote call.
            var isNew = entity.IsNew();
            entity = await _planningRotationProfileRpc.SavePlanningRotationProfileAsync(entity, items);
            await SetEntityAsync(entity, isNew);
            return entity;
        }

        public override Task<PlanningRotationProfile2> SaveEntityAsync(PlanningRotationProfile2 entity)
        {
            // Any caller using the base type's single-argument save gets this exception. Saves
            // must use the overload above, which carries the rotation periods.
            throw new NotImplementedException("Use the overload that accepts profile and rotation periods.");
        }

        //HELPERS
        private async Task<List<PlanningRotationProfile2>> LoadPlanningRotationProfilesAsync()
        {
            // Reached only as the cache loader below, after the guard has confirmed a company
            // value. ToList turns the remote result into a concrete list.
            var planningRotationProfiles = await _planningRotationProfileRpc.GetPlanningRotationProfilesAsync(_appContextProvider.IdCompany);
            return planningRotationProfiles.ToList();
        }
        private Task<List<PlanningRotationProfile2>> GetOrLoadCachedPlanningRotationProfilesAsync()
        {
            // An unset company value returns an empty list with no remote call and no cache entry.
            if (!_appContextProvider.IdCompanyValue.HasValue)
            {
                return Task.FromResult(new List<PlanningRotationProfile2>());
            }
            // StoreKey, the loader and the base expiry go to the cache, with a callback that
            // raises a state-changed notification with empty event args. The task is returned
            // without awaiting.
            return Cache.GetOrAddAsync(StoreKey, LoadPlanningRotationProfilesAsync, BaseCacheExpiry, async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });
        }
    }
}
