/*
 * Caches the recalculation profiles of the current companies group and syncs them with the server
 * through IRecalculationProfileRpc. GetOrLoadCachedEntitiesAsync supplies every read, but while no
 * companies group is set it returns a fresh empty list and does not touch the cache. In that case
 * GetEntitiesAsync yields nothing and GetEntityAsync always falls through to the server. A profile
 * can only be saved together with its assigned recalculations: the single-argument save throws. If
 * that save fails, the whole shared state is reset before the error reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Spa.Rpc.Recalculations.RecalculationProfile;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Recalculations
{
    public class RecalculationProfilesSharedStateService : EntitySharedStateServiceBase<RecalculationProfile2>
    {
        private readonly IApplicationContextProvider _applicationContextProvider;
        private readonly IRecalculationProfileRpc _recalculationProfileRpc;

        public RecalculationProfilesSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IRecalculationProfileRpc recalculationProfileRpc, ILogger<RecalculationProfilesSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("recalculation-profiles", cache, logger, sharedStateRegistryService)
        {
            _applicationContextProvider        = applicationContextProvider;
            _recalculationProfileRpc       = recalculationProfileRpc;
        }

        public override async Task<IReadOnlyList<RecalculationProfile2>> GetEntitiesAsync()
        {
            var recalculations = await GetOrLoadCachedEntitiesAsync();
            // Gives back a read-only wrapper around the cached list, not a copy.
            return recalculations.AsReadOnly();
        }

        /// <summary>
        /// A cached profile is returned unless forceReload is true; otherwise, or on a miss, the
        /// server copy is fetched and, when not null, stored as an existing profile.
        /// </summary>
        public override async Task<RecalculationProfile2> GetEntityAsync(long id, bool forceReload = false)
        {
            List<RecalculationProfile2> entities = await GetOrLoadCachedEntitiesAsync();
            RecalculationProfile2       profile  = null;

            if (!forceReload)
            {
                // Null when the id is absent; with duplicate ids, the first profile found wins.
                profile = entities.Where(o => o.Id == id).FirstOrDefault();
            }

            if (profile == null)
            {
                profile = await _recalculationProfileRpc.GetRecalculationProfileAsync(id);

                if (profile != null)
                {
                    await SetEntityAsync(profile, false);
                }
            }

            return profile;
        }

        public override async Task DeleteEntityAsync(long id)
        {
            // Local removal runs only after the server delete returns without an exception.
            await _recalculationProfileRpc.DeleteRecalculationProfileAsync(id);
            await RemoveEntityAsync(id);
        }

        /// <summary>
        /// Throws on every call, because a profile must be saved with its assigned recalculations
        /// through the overload below.
        /// </summary>
        public override Task<RecalculationProfile2> SaveEntityAsync(RecalculationProfile2 entity)
        {
            throw new NotImplementedException("Use the complete save methods.");
        }

        public async Task<RecalculationProfile2> SaveEntityAsync(RecalculationProfile2 entity, IEnumerable<AssignedRecalculation2> assignedRecalculations)
        {
            try
            {
                // Read before the RPC replaces entity with the server's returned profile.
                bool isNew = entity.IsNew();
                
                entity = await _recalculationProfileRpc.SaveRecalculationProfileAsync(entity, assignedRecalculations);

                await SetEntityAsync(entity, isNew);

                return entity;
            }
            catch
            {
                // Any exception from the RPC or from the local update resets all shared state; the
                // bare throw then rethrows the original exception with its stack trace.
                await ResetStateAsync();
                throw;
            }
        }

        private async Task<List<RecalculationProfile2>> LoadRecalculationProfilesAsync()
        {
            IEnumerable<RecalculationProfile2> recalculations = await _recalculationProfileRpc.GetRecalculationProfilesAsync(_applicationContextProvider.IdCompaniesGroup);
            return recalculations.ToList();
        }

        private Task<List<RecalculationProfile2>> GetOrLoadCachedEntitiesAsync()
        {
            // With no companies group value there is nothing to scope a load to, so nothing is
            // cached; each call returns a new empty list.
            if (!_applicationContextProvider.IdCompaniesGroupValue.HasValue)
            {
                return Task.FromResult(new List<RecalculationProfile2>());
            }

            // Otherwise the cache gets StoreKey, the loader, the base expiry and a callback that
            // raises a state-changed notification.
            return Cache.GetOrAddAsync(StoreKey, LoadRecalculationProfilesAsync, BaseCacheExpiry, () => NotifyStateChangedAsync(new StateChangedEventArgs()));
        }
    }
}
