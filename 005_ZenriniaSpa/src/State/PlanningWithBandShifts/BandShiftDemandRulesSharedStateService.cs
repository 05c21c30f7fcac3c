/*
 * Caches the current company's band shift demand rules as a shared list and sends reads, saves and
 * deletes through the remote demand-rule service. Reads start from the cached list, which the
 * private helper fills on demand, or from an empty list when no company value is set. A rule can
 * only be saved together with its item collection. The single-argument save from the base class
 * throws, and the two-argument overload sends the rule and its items in one remote call before
 * updating the shared state.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandShiftDemandRule;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using Microsoft.Extensions.Logging;

namespace Zenrinia.Spa.State.PlanningWithBandShifts
{
    public class BandShiftDemandRulesSharedStateService : EntitySharedStateServiceBase<BandShiftDemandRule2>
    {
        private readonly IApplicationContextProvider _applicationContextProvider;
        private readonly IBandShiftDemandRuleRpc _bandShiftDemandRuleRpc;

        public BandShiftDemandRulesSharedStateService(
            IApplicationContextProvider applicationContextProvider, 
            ICacheService cache, 
            IBandShiftDemandRuleRpc bandShiftDemandRuleRpc, 
            ILogger<BandShiftDemandRulesSharedStateService> logger, 
            ISharedStateRegistryService sharedStateRegistryService)

            : base("band-shift-demand-rules", cache, logger, sharedStateRegistryService)
        {
            _applicationContextProvider = applicationContextProvider;
            _bandShiftDemandRuleRpc = bandShiftDemandRuleRpc;
        }

        public override async Task<IReadOnlyList<BandShiftDemandRule2>> GetEntitiesAsync()
        {
            var bandShiftDemandRules = await GetOrLoadCachedBandShiftDemandRulesAsync();
            // AsReadOnly gives a read-only wrapper over the list rather than a copy.
            return bandShiftDemandRules.AsReadOnly();

        }
        public override async Task<BandShiftDemandRule2?> GetEntityAsync(long id, bool forceReload)
        {
            var bandShiftDemandRules = await GetOrLoadCachedBandShiftDemandRulesAsync();
            var bandShiftDemandRule = default(BandShiftDemandRule2);
            // forceReload does not stop the list from loading above; it only skips the lookup, so
            // the remote fetch below runs. Example: with forceReload false and id 3 absent from
            // the list, the rule is still fetched remotely.
            if (!forceReload)
            {
                bandShiftDemandRule = bandShiftDemandRules.Where(o => o.Id == id).FirstOrDefault();
            }
            if (bandShiftDemandRule is null)
            {
                bandShiftDemandRule = await _bandShiftDemandRuleRpc.GetBandShiftDemandRuleAsync(id);
            }
            if (bandShiftDemandRule is not null)
            {
                // A rule from either source goes through SetEntityAsync, including one just found
                // in the list. A null from the remote call is returned and leaves state unchanged.
                await SetEntityAsync(bandShiftDemandRule);
            }
            return bandShiftDemandRule;
        }

        public override async Task DeleteEntityAsync(long id)
        {
            // If the remote delete throws, the await passes the exception on and RemoveEntityAsync
            // is skipped.
            await _bandShiftDemandRuleRpc.DeleteBandShiftDemandRuleAsync(id);
            await RemoveEntityAsync(id);
        }

        public override Task<BandShiftDemandRule2> SaveEntityAsync(BandShiftDemandRule2 entity)
        {
            // Any caller reaching this through the base type gets the exception. Code that saves
            // rules must hold this concrete type and call the overload below.
            throw new NotImplementedException("Saving the entity without its child items is not supported.");
        }

        public async Task<BandShiftDemandRule2> SaveEntityAsync(BandShiftDemandRule2 entity, IEnumerable<BandShiftDemandRuleItem2> profileItems)
        {
           // isNew is taken before entity is replaced by the rule the remote save returns. The
           // items go only to the remote call; SetEntityAsync receives just the returned rule.
           var isNew = entity.IsNew();
            entity = await _bandShiftDemandRuleRpc.SaveBandShiftDemandRuleAsync(entity, profileItems);
            await SetEntityAsync(entity, isNew);
            return entity;

        }

        //Helpers
        private async Task<List<BandShiftDemandRule2>> LoadBandShiftDemandRulesAsync()
        {
            // Reached only through the cache call below, after the guard has confirmed a company
            // value. The remote result is turned into a List with ToList.
            var bandShiftDemandRules = await _bandShiftDemandRuleRpc.GetBandShiftDemandRulesAsync(_applicationContextProvider.IdCompany);
            return bandShiftDemandRules.ToList();
        }
        private Task<List<BandShiftDemandRule2>> GetOrLoadCachedBandShiftDemandRulesAsync()
        {
            // An unset company value yields an empty list without a remote call or a cache
            // entry.
            if (!_applicationContextProvider.IdCompanyValue.HasValue)
            {
                return Task.FromResult(new List<BandShiftDemandRule2>());
            }
            // StoreKey, this loader and the base expiry go to the cache, and the callback raises a
            // state-changed notification with empty event args. The task is returned unawaited.
            return Cache.GetOrAddAsync(StoreKey, LoadBandShiftDemandRulesAsync, BaseCacheExpiry, async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });
        }
    }
}
