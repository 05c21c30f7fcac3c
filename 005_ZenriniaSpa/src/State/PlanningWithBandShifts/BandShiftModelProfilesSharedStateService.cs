/*
 * Holds the current company's band shift model profiles in a cached shared list and routes reads,
 * saves and deletes through the remote profile service. Both read methods start from the list that
 * the private helper loads on demand, which is empty when no company value is set. A profile is
 * saved only together with its items: the base single-argument save throws. If anything in the
 * two-argument save fails, the shared state is reset and the exception is passed on. Deletes
 * remove the profile remotely before removing it from the shared state.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandShiftModelProfile;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.PlanningWithBandShifts
{

    public class BandShiftModelProfilesSharedStateService : EntitySharedStateServiceBase<BandShiftModelProfile2>
    {
        private readonly IApplicationContextProvider _applicationContextProvider;
        private readonly IBandShiftModelProfileRpc _bandShiftModelProfileRpc;

        public BandShiftModelProfilesSharedStateService(
            IApplicationContextProvider applicationContextProvider, 
            ICacheService cache, 
            IBandShiftModelProfileRpc bandShiftModelProfileRpc, 
            ILogger<BandShiftModelProfilesSharedStateService> logger, 
            ISharedStateRegistryService sharedStateRegistryService) 
            : base("band-shift-model-profiles", cache, logger, sharedStateRegistryService)
        {
            _applicationContextProvider = applicationContextProvider;
            _bandShiftModelProfileRpc = bandShiftModelProfileRpc;
        }

        public override async Task<IReadOnlyList<BandShiftModelProfile2>> GetEntitiesAsync()
        {
            var BandShiftModelProfiles = await GetOrLoadCachedBandShiftModelProfilesAsync();
            // AsReadOnly wraps the list without copying it, so callers cannot change its
            // membership through the result.
            return BandShiftModelProfiles.AsReadOnly();
        }

        public override async Task<BandShiftModelProfile2?> GetEntityAsync(long id, bool forceReload)
        {
            var BandShiftModelProfiles = await GetOrLoadCachedBandShiftModelProfilesAsync();
            var BandShiftModelProfile = default(BandShiftModelProfile2);
            // The list is loaded whatever forceReload says; the flag only bypasses the lookup.
            // Example: id 12 in the list with forceReload true still triggers a remote fetch of id
            // 12.
            if (!forceReload)
            {
                BandShiftModelProfile = BandShiftModelProfiles.Where(o => o.Id == id).FirstOrDefault();
            }
            if (BandShiftModelProfile is null)
            {
                BandShiftModelProfile = await _bandShiftModelProfileRpc.GetBandShiftModelProfileAsync(id);
            }
            if (BandShiftModelProfile is not null)
            {
                // Both a list hit and a remote result are written through SetEntityAsync. A null
                // from the remote call is returned without any state change.
                await SetEntityAsync(BandShiftModelProfile);
            }
            return BandShiftModelProfile;
        }

        public override async Task DeleteEntityAsync(long id)
        {
            // The remote delete must succeed first; if it throws, RemoveEntityAsync does not run.
            await _bandShiftModelProfileRpc.DeleteBandShiftMdelProfileAsync(id);
            await RemoveEntityAsync(id);
        }

        public override Task<BandShiftModelProfile2> SaveEntityAsync(BandShiftModelProfile2 entity)
        {
            // Callers using the base type's single-argument save get this exception. Profiles must
            // be saved through the overload below, which carries the items.
            throw new NotImplementedException("Saving the entity without its child items is not supported.");
        }

        public async Task<BandShiftModelProfile2> SaveEntityAsync(BandShiftModelProfile2 entity, IEnumerable<BandShiftModelProfileItem2> profileItems)
        {
           
            // Any exception from IsNew, the remote save or SetEntityAsync lands in the catch
            // below.
            try
            {

            // isNew is taken from the object passed in, before entity is reassigned to the profile
            // the remote save returns. Only that returned profile reaches SetEntityAsync.
            var isNew = entity.IsNew();
            entity = await _bandShiftModelProfileRpc.SaveBandShiftModelProfileAsync(entity, profileItems);
            await SetEntityAsync(entity, isNew);
            return entity;
            }catch
            {
                // ResetStateAsync runs before the exception is rethrown with a bare throw, which
                // keeps the original stack trace. If ResetStateAsync itself throws, that exception
                // replaces the original one.
                await ResetStateAsync();
                throw;
            }

        }

        //HELPERS
        private async Task<List<BandShiftModelProfile2>> LoadBandShiftModelProfilesAsync()
        {
            // Only referenced as the loader passed to the cache below, which is reached only when
            // a company value is present.
            var BandShiftModelProfiles = await _bandShiftModelProfileRpc.GetBandShiftModelProfilesAsync(_applicationContextProvider.IdCompany);
            return BandShiftModelProfiles.ToList();
        }

        private Task<List<BandShiftModelProfile2>> GetOrLoadCachedBandShiftModelProfilesAsync()
        {
            // No company value means an empty list, with no load and no caching.
            if (!_applicationContextProvider.IdCompanyValue.HasValue)
            {
                return Task.FromResult(new List<BandShiftModelProfile2>());
            }
            // The cache is given StoreKey, this loader, the base expiry and a callback that raises
            // a state-changed notification with empty event args. The task is returned without
            // awaiting it.
            return Cache.GetOrAddAsync(StoreKey, LoadBandShiftModelProfilesAsync, BaseCacheExpiry, async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });
        }
    }
}
