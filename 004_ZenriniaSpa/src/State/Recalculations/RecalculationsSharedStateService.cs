/*
 * Keeps the shared, cached list of recalculations for the current companies group aligned with the
 * server through IRecalculationRpc. GetOrLoadCachedEntitiesAsync feeds every read and gives the
 * cache service a loader that fetches the group's recalculations. Lookups by id prefer the cached
 * list and fall back to the server. Saves and deletes reach the server before the base class
 * changes local state, so a failing RPC leaves the cache unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Spa.Rpc.Recalculations.Recalculation;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Recalculations
{
    public class RecalculationsSharedStateService : EntitySharedStateServiceBase<Recalculation2>
    {
        private readonly IApplicationContextProvider _applicationContextProvider;
        private readonly IRecalculationRpc _recalculationRpc;

        public RecalculationsSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IRecalculationRpc RecalculationRpc, ILogger<RecalculationsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("recalculations", cache, logger, sharedStateRegistryService)
        {
            _applicationContextProvider        = applicationContextProvider;
            _recalculationRpc       = RecalculationRpc;
        }

        public override async Task<IReadOnlyList<Recalculation2>> GetEntitiesAsync()
        {
            List<Recalculation2> entities = await GetOrLoadCachedEntitiesAsync();
            // Returns a read-only wrapper over the cached list; the list is not copied.
            return entities.AsReadOnly();
        }

        /// <summary>
        /// If forceReload is false and id 3 is cached, that recalculation is returned without an
        /// RPC call; a forced reload or a miss fetches it from the server and stores any non-null
        /// result as an existing entity.
        /// </summary>
        public override async Task<Recalculation2> GetEntityAsync(long id, bool forceReload = false)
        {
            List<Recalculation2> entities     = await GetOrLoadCachedEntitiesAsync();
            Recalculation2       recalculation = null;

            if (!forceReload)
            {
                // Null when nothing matches; the first match is taken if ids repeat.
                recalculation = entities.Where(o => o.Id == id).FirstOrDefault();
            }

            if (recalculation == null)
            {
                recalculation = await _recalculationRpc.GetRecalculationAsync(id);

                if (recalculation != null)
                {
                    await SetEntityAsync(recalculation, false);
                }
            }

            return recalculation;
        }

        public override async Task DeleteEntityAsync(long id)
        {
            // A server delete that throws stops the method before the local entry is removed.
            await _recalculationRpc.DeleteRecalculationAsync(id);
            await RemoveEntityAsync(id);
        }

        public override async Task<Recalculation2> SaveEntityAsync(Recalculation2 entity)
        {
            // Captured first because entity is replaced by the saved copy from the server.
            bool isNew = entity.IsNew();
            
            entity = await _recalculationRpc.SaveRecalculationAsync(entity);

            await SetEntityAsync(entity, isNew);

            return entity;
        }

        private async Task<List<Recalculation2>> LoadRecalculationsAsync()
        {
            IEnumerable<Recalculation2> recalculations = await _recalculationRpc.GetRecalculationsAsync(_applicationContextProvider.IdCompaniesGroup);
            return recalculations.ToList();
        }

        private Task<List<Recalculation2>> GetOrLoadCachedEntitiesAsync()
        {
            // Passes the cache StoreKey, the loader delegate, the base expiry and a callback that
            // notifies listeners of a state change.
            return Cache.GetOrAddAsync(StoreKey, LoadRecalculationsAsync, BaseCacheExpiry, () => NotifyStateChangedAsync(new StateChangedEventArgs()));
        }
    }
}
