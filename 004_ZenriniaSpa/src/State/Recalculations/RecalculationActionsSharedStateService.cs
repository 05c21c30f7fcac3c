/*
 * Keeps a cached list of recalculation actions for the current companies group in step with the
 * server through IRecalculationActionRpc. Every read starts from GetOrLoadCachedEntitiesAsync,
 * which asks the cache service for the list under the base class's StoreKey and gives it a loader
 * that fetches the list over RPC. Single lookups fall back to the RPC when the cache has no match.
 * Each write calls the RPC first and only then updates local state through the base class, so an
 * RPC that throws leaves the cached list as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Spa.Rpc.Recalculations.RecalculationAction;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Recalculations
{
    public class RecalculationActionsSharedStateService : EntitySharedStateServiceBase<RecalculationAction2>
    {
        private readonly IApplicationContextProvider _applicationContextProvider;
        private readonly IRecalculationActionRpc     _recalculationActionRpc;

        public RecalculationActionsSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IRecalculationActionRpc RecalculationActionRpc, ILogger<RecalculationActionsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("recalculation-actions", cache, logger, sharedStateRegistryService)
        {
            _applicationContextProvider = applicationContextProvider;
            _recalculationActionRpc     = RecalculationActionRpc;
        }

        public override async Task<IReadOnlyList<RecalculationAction2>> GetEntitiesAsync()
        {
            List<RecalculationAction2> entities = await GetOrLoadCachedEntitiesAsync();
            // AsReadOnly wraps the cached list instead of copying it, so callers see later changes
            // made to that list but cannot change it themselves.
            return entities.AsReadOnly();
        }

        /// <summary>
        /// When forceReload is false and id 7 is in the cached list, that instance is returned with
        /// no RPC call. When forceReload is true, or id 7 is not cached, the action is fetched from
        /// the server and, if found, stored as an existing entity.
        /// </summary>
        public override async Task<RecalculationAction2> GetEntityAsync(long id, bool forceReload = false)
        {
            List<RecalculationAction2> entities = await GetOrLoadCachedEntitiesAsync();
            RecalculationAction2       entity   = null;

            if (!forceReload)
            {
                // If the same id appears twice, the first match wins; no match leaves entity null,
                // which triggers the RPC below.
                entity = entities.Where(o => o.Id == id).FirstOrDefault();
            }

            if (entity == null)
            {
                entity = await _recalculationActionRpc.GetRecalculationActionAsync(id);

                // A null from the server is passed back to the caller and nothing is stored.
                if (entity != null)
                {
                    await SetEntityAsync(entity, false);
                }
            }

            return entity;
        }

        public override async Task DeleteEntityAsync(long id)
        {
            // The server delete runs first; if it throws, the local entry is kept.
            await _recalculationActionRpc.DeleteRecalculationActionAsync(id);
            await RemoveEntityAsync(id);
        }

        public override async Task<RecalculationAction2> SaveEntityAsync(RecalculationAction2 entity)
        {
            // Read before the RPC call because entity is then replaced by the object the server
            // returns.
            bool isNew = entity.IsNew();
            
            entity = await _recalculationActionRpc.SaveRecalculationActionAsync(entity, false);

            await SetEntityAsync(entity, isNew);

            return entity;
        }

        public async Task<RecalculationAction2> SaveEntityAndReorderActionsAsync(RecalculationAction2 entity)
        {
            bool isNew = entity.IsNew();
            
            // Unlike SaveEntityAsync, this passes true to the save RPC, and after the
            // single-entity update it also resets the whole shared state.
            entity = await _recalculationActionRpc.SaveRecalculationActionAsync(entity, true);

            await SetEntityAsync(entity, isNew);
            await ResetStateAsync();

            return entity;
        }

        private async Task<List<RecalculationAction2>> LoadRecalculationActionsAsync()
        {
            IEnumerable<RecalculationAction2> timetables = await _recalculationActionRpc.GetRecalculationActionsAsync(_applicationContextProvider.IdCompaniesGroup);
            return timetables.ToList();
        }

        private Task<List<RecalculationAction2>> GetOrLoadCachedEntitiesAsync()
        {
            // The cache receives StoreKey, the loader delegate, the base expiry and a callback
            // that raises a state-changed notification.
            return Cache.GetOrAddAsync(StoreKey, LoadRecalculationActionsAsync, BaseCacheExpiry, () => NotifyStateChangedAsync(new StateChangedEventArgs()));
        }
    }
}
