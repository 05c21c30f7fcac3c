/*
 * Caches the timetables of the current companies group and keeps that shared list in line with the
 * server through ITimetableRpc. When no companies group is set, GetOrLoadCachedTimetablesAsync
 * returns a fresh empty list and leaves the cache untouched. Otherwise it gives the cache a loader
 * that fetches the group's timetables over RPC. Lookups by id fall back to the server. Saving
 * requires TimetableData alongside the entity, and every write reaches the server before local
 * state is updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Data.Timetables;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Rpc.Timetables.Timetable;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Timetables
{
    public class TimetablesSharedStateService : EntitySharedStateServiceBase<Timetable2>
    {
        private readonly IApplicationContextProvider _applicationContextProvider;
        private readonly ITimetableRpc               _timetableRpc;

        public TimetablesSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, ITimetableRpc timetableRpc, ILogger<TimetablesSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("timetables", cache, logger, sharedStateRegistryService)
        {
            _applicationContextProvider = applicationContextProvider;
            _timetableRpc               = timetableRpc;
        }

        public override async Task<IReadOnlyList<Timetable2>> GetEntitiesAsync()
        {
            List<Timetable2> timetables = await GetOrLoadCachedTimetablesAsync();
            // Read-only wrapper over the cached list rather than a copy.
            return timetables.AsReadOnly();
        }

        /// <summary>
        /// Without a companies group the local list is empty, so any lookup goes to the server;
        /// with one, a cached timetable is returned unless forceReload is true. A server result
        /// that is not null is stored as an existing entity.
        /// </summary>
        public override async Task<Timetable2> GetEntityAsync(long id, bool forceReload = false)
        {
            List<Timetable2> timetables = await GetOrLoadCachedTimetablesAsync();
            Timetable2       timetable  = null;

            if (!forceReload)
            {
                // First match for the id, or null when there is none.
                timetable = timetables.Where(o => o.Id == id).FirstOrDefault();
            }

            if (timetable == null)
            {
                timetable = await _timetableRpc.GetTimetableAsync(id);

                if (timetable != null)
                {
                    await SetEntityAsync(timetable, false);
                }
            }

            return timetable;
        }

        public override async Task DeleteEntityAsync(long id)
        {
            // Server delete first; if it throws, the timetable stays in the local list.
            await _timetableRpc.DeleteTimetableAsync(id);
            await RemoveEntityAsync(id);
        }

        /// <summary>
        /// Always throws; timetables must be saved with their TimetableData through the overload
        /// below.
        /// </summary>
        public override Task<Timetable2> SaveEntityAsync(Timetable2 entity)
        {
            throw new NotImplementedException("Use the complete save methods.");
        }

        public async Task<Timetable2> SaveEntityAsync(Timetable2 entity, TimetableData timetableData)
        {
            // Taken before the RPC because entity is reassigned to the saved copy the server
            // returns.
            bool isNew = entity.IsNew();

            entity = await _timetableRpc.SaveTimetableAsync(entity, timetableData);

            await SetEntityAsync(entity, isNew);

            return entity;
        }

        private async Task<List<Timetable2>> LoadTimetablesAsync()
        {
            IEnumerable<Timetable2> timetables = await _timetableRpc.GetTimetablesAsync(_applicationContextProvider.IdCompaniesGroup);
            return timetables.ToList();
        }

        private Task<List<Timetable2>> GetOrLoadCachedTimetablesAsync()
        {
            // No group value means nothing is loaded or cached; each call gets a new empty list.
            if (!_applicationContextProvider.IdCompaniesGroupValue.HasValue)
            {
                return Task.FromResult(new List<Timetable2>());
            }

            // The cache receives StoreKey, the loader, the base expiry and a state-changed
            // notification callback.
            return Cache.GetOrAddAsync(StoreKey, LoadTimetablesAsync, BaseCacheExpiry, () => NotifyStateChangedAsync(new StateChangedEventArgs()));
        }
    }
}
