/*
 * Caches the companies group's timetables groups and keeps that list in step with the
 * timetables-group RPC. GetOrLoadCachedTimetablesGroupsAsync supplies the list, loaded through the
 * cache with LoadTimetablesGroupsAsync. Lookups search it and fall back to the RPC. A group is
 * saved only together with its items, each save or delete is sent to the RPC before the base state
 * changes, and a missing companies-group value leaves the cache untouched.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Rpc.Timetables.TimetablesGroup;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Timetables;

public class TimetablesGroupsSharedStateService : EntitySharedStateServiceBase<TimetablesGroup2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly ITimetablesGroupRpc _timetablesGroupRpc;

    public TimetablesGroupsSharedStateService(
        IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        ITimetablesGroupRpc timetableRpc,
        ILogger<TimetablesGroupsSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService) : base(
        "timetables-groups",
        cache,
        logger,
        sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _timetablesGroupRpc = timetableRpc;
    }

    public override async Task<IReadOnlyList<TimetablesGroup2>> GetEntitiesAsync()
    {
        var result = await GetOrLoadCachedTimetablesGroupsAsync();
        return result.AsReadOnly();
    }

    public override async Task<TimetablesGroup2> GetEntityAsync(long id, bool forceReload)
    {
        List<TimetablesGroup2> timetablesGroups = await GetOrLoadCachedTimetablesGroupsAsync();
        TimetablesGroup2? group = null;

        if (!forceReload)
        {
            // Skipped when forceReload is true; among repeated ids the first one wins.
            group = timetablesGroups.Where(o => o.Id == id).FirstOrDefault();
        }

        if (group == null)
        {
            // Reached on a cache miss or a forced reload.
            group = await _timetablesGroupRpc.GetTimetablesGroupAsync(id);
        }

        // A group found in the cached list is passed to SetEntityAsync as well as one fetched from
        // the RPC, always with isNew false.
        if (group != null)
        {
            await SetEntityAsync(group, false);
        }

        return group!;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // If this call throws, the group stays in local state because RemoveEntityAsync is not
        // reached.
        await _timetablesGroupRpc.DeleteTimetableGroupAsync(id);
        await RemoveEntityAsync(id);
    }

    public override Task<TimetablesGroup2> SaveEntityAsync(TimetablesGroup2 entity)
    {
        // Always throws; the overload that takes the group items is the one that saves.
        throw new NotImplementedException("Saving the timetables group without its group items is not supported.");
    }

    public async Task<TimetablesGroup2> SaveEntityAsync(TimetablesGroup2 entity, IEnumerable<TimetablesGroupItem2> groupItems)
    {
        var isNew = entity.IsNew();
        // isNew was read just before this, because the returned instance replaces entity.
        entity = await _timetablesGroupRpc.SaveTimetableGroupAsync(entity, groupItems);

        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<TimetablesGroup2>> LoadTimetablesGroupsAsync()
    {
        return (await _timetablesGroupRpc.GetTimetablesGroupsAsync(_applicationContextProvider.IdCompaniesGroup)).ToList();
    }

    private Task<List<TimetablesGroup2>> GetOrLoadCachedTimetablesGroupsAsync()
    {
        // No companies-group value gives a new empty list each time, without the cache or the RPC.
        if (_applicationContextProvider.IdCompaniesGroupValue == null)
        {
            return Task.FromResult(new List<TimetablesGroup2>());
        }

        // The last argument is a callback that raises NotifyStateChangedAsync with empty event
        // args.
        return Cache.GetOrAddAsync(
            StoreKey,
            LoadTimetablesGroupsAsync,
            BaseCacheExpiry,
            async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
    }
}
