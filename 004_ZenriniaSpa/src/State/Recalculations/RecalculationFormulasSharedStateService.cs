/*
 * Caches the recalculation formulas of the current companies group and keeps that shared list
 * consistent with the server, which it reaches through IRecalculationFormulaRpc.
 * GetOrLoadCachedEntitiesAsync supplies the list to every read and gives the cache service a
 * loader that fetches formulas over RPC. A lookup by id that misses the cache, or that forces a
 * reload, asks the server and stores any result. Writes go to the server before the base class
 * updates local state, so an RPC failure stops the method before the cache is changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Spa.Rpc.Recalculations.RecalculationFormula;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Recalculations
{
    public class RecalculationFormulasSharedStateService : EntitySharedStateServiceBase<RecalculationFormula2>
    {
        private readonly IApplicationContextProvider _applicationContextProvider;
        private readonly IRecalculationFormulaRpc    _recalculationFormulaRpc;

        public RecalculationFormulasSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IRecalculationFormulaRpc RecalculationFormulaRpc, ILogger<RecalculationFormulasSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("recalculation-formulas", cache, logger, sharedStateRegistryService)
        {
            _applicationContextProvider = applicationContextProvider;
            _recalculationFormulaRpc    = RecalculationFormulaRpc;
        }

        public override async Task<IReadOnlyList<RecalculationFormula2>> GetEntitiesAsync()
        {
            List<RecalculationFormula2> entities = await GetOrLoadCachedEntitiesAsync();
            // Wraps the cached list as read-only; it is not copied.
            return entities.AsReadOnly();
        }

        /// <summary>
        /// For example, GetEntityAsync(12) returns a cached formula with id 12 at once, but
        /// GetEntityAsync(12, true) always asks the server, stores a non-null answer as an existing
        /// entity, and returns it.
        /// </summary>
        public override async Task<RecalculationFormula2> GetEntityAsync(long id, bool forceReload = false)
        {
            List<RecalculationFormula2> entities = await GetOrLoadCachedEntitiesAsync();
            RecalculationFormula2       entity   = null;

            if (!forceReload)
            {
                // No match yields null and leads to the server fetch; if ids repeat, the first
                // match is taken.
                entity = entities.Where(o => o.Id == id).FirstOrDefault();
            }

            if (entity == null)
            {
                entity = await _recalculationFormulaRpc.GetRecalculationFormulaAsync(id);

                // A missing formula comes back as null and nothing is written to the cache.
                if (entity != null)
                {
                    await SetEntityAsync(entity, false);
                }
            }

            return entity;
        }

        public override async Task DeleteEntityAsync(long id)
        {
            // Deletes on the server before removing locally; a throwing RPC leaves the cached
            // formula in place.
            await _recalculationFormulaRpc.DeleteRecalculationFormulaAsync(id);
            await RemoveEntityAsync(id);
        }

        public override async Task<RecalculationFormula2> SaveEntityAsync(RecalculationFormula2 entity)
        {
            // Taken before saving, since entity is reassigned to the server's returned copy.
            bool isNew = entity.IsNew();

            entity = await _recalculationFormulaRpc.SaveRecalculationFormulaAsync(entity, false);

            await SetEntityAsync(entity, isNew);

            return entity;
        }

        public async Task<RecalculationFormula2> SaveEntityAndReorderFormulasAsync(RecalculationFormula2 entity)
        {
            bool isNew = entity.IsNew();

            // Passes true to request reordering and, once the saved formula is stored, resets all
            // shared state.
            entity = await _recalculationFormulaRpc.SaveRecalculationFormulaAsync(entity, true);

            await SetEntityAsync(entity, isNew);
            await ResetStateAsync();

            return entity;
        }

        private async Task<List<RecalculationFormula2>> LoadRecalculationFormulasAsync()
        {
            IEnumerable<RecalculationFormula2> recalculations = await _recalculationFormulaRpc.GetRecalculationFormulasAsync(_applicationContextProvider.IdCompaniesGroup);
            return recalculations.ToList();
        }

        private Task<List<RecalculationFormula2>> GetOrLoadCachedEntitiesAsync()
        {
            // The cache gets StoreKey, the loader, the base expiry and a state-changed
            // notification callback.
            return Cache.GetOrAddAsync(StoreKey, LoadRecalculationFormulasAsync, BaseCacheExpiry, () => NotifyStateChangedAsync(new StateChangedEventArgs()));
        }
    }
}
