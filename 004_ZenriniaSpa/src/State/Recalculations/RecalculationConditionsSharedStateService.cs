/*
 * Holds a shared, cached list of recalculation conditions for the active companies group and
 * mirrors server changes made through IRecalculationConditionRpc. GetOrLoadCachedEntitiesAsync is
 * the single entry point to the list: it passes the cache service a loader that fetches every
 * condition for the group's id. Lookups by id try the cached list first and then the server. Saves
 * and deletes contact the server before they touch local state, so a failed RPC leaves the cache
 * unchanged. A save variant that reorders conditions also resets the whole state afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Spa.Rpc.Recalculations.RecalculationCondition;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Recalculations
{
    public class RecalculationConditionsSharedStateService : EntitySharedStateServiceBase<RecalculationCondition2>
    {
        private readonly IApplicationContextProvider _applicationContextProvider;
        private readonly IRecalculationConditionRpc   _recalculationConditionRpc;

        public RecalculationConditionsSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IRecalculationConditionRpc RecalculationConditionRpc, ILogger<RecalculationConditionsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("recalculation-conditions", cache, logger, sharedStateRegistryService)
        {
            _applicationContextProvider = applicationContextProvider;
            _recalculationConditionRpc  = RecalculationConditionRpc;
        }

        public override async Task<IReadOnlyList<RecalculationCondition2>> GetEntitiesAsync()
        {
            List<RecalculationCondition2> entities = await GetOrLoadCachedEntitiesAsync();
            // Returns a read-only view over the cached list rather than a separate copy.
            return entities.AsReadOnly();
        }

        /// <summary>
        /// The forceReload flag skips the cached lookup and goes straight to the server. A
        /// condition loaded that way replaces or adds the local entry, with isNew set to false
        /// because it already exists on the server.
        /// </summary>
        public override async Task<RecalculationCondition2> GetEntityAsync(long id, bool forceReload = false)
        {
            List<RecalculationCondition2> entities = await GetOrLoadCachedEntitiesAsync();
            RecalculationCondition2       entity   = null;

            if (!forceReload)
            {
                // Returns null when no cached condition has this id; with duplicate ids, the first
                // one found is used.
                entity = entities.Where(o => o.Id == id).FirstOrDefault();
            }

            if (entity == null)
            {
                entity = await _recalculationConditionRpc.GetRecalculationConditionAsync(id);

                // The server may return no condition; the caller then gets null and the cache is
                // left alone.
                if (entity != null)
                {
                    await SetEntityAsync(entity, false);
                }
            }

            return entity;
        }

        public override async Task DeleteEntityAsync(long id)
        {
            // Local removal only follows a successful server delete.
            await _recalculationConditionRpc.DeleteRecalculationConditionAsync(id);
            await RemoveEntityAsync(id);
        }

        public override async Task<RecalculationCondition2> SaveEntityAsync(RecalculationCondition2 entity)
        {
            // Captured up front because the entity reference is overwritten with the saved copy on
            // the next line.
            bool isNew = entity.IsNew();
            
            entity = await _recalculationConditionRpc.SaveRecalculationConditionAsync(entity, false);

            await SetEntityAsync(entity, isNew);

            return entity;
        }

        public async Task<RecalculationCondition2> SaveEntityAndReorderConditionsAsync(RecalculationCondition2 entity)
        {
            bool isNew = entity.IsNew();
            
            // The second RPC argument is true here and false in SaveEntityAsync; because this save
            // reorders, the entity is stored and then the entire shared state is reset.
            entity = await _recalculationConditionRpc.SaveRecalculationConditionAsync(entity, true);

            await SetEntityAsync(entity, isNew);
            await ResetStateAsync();

            return entity;
        }

        private async Task<List<RecalculationCondition2>> LoadRecalculationConditionsAsync()
        {
            IEnumerable<RecalculationCondition2> timetables = await _recalculationConditionRpc.GetRecalculationConditionsAsync(_applicationContextProvider.IdCompaniesGroup);
            return timetables.ToList();
        }

        private Task<List<RecalculationCondition2>> GetOrLoadCachedEntitiesAsync()
        {
            // Gives the cache the store key, the loader, the base expiry and a callback that
            // notifies listeners that the state changed.
            return Cache.GetOrAddAsync(StoreKey, LoadRecalculationConditionsAsync, BaseCacheExpiry, () => NotifyStateChangedAsync(new StateChangedEventArgs()));
        }
    }
}
