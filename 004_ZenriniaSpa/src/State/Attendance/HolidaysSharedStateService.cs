using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Rpc.Attendance.Holiday;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Attendance;

/// <summary>
/// Shared cache of the current companies group's holidays under the "holidays" store; the list is loaded in
/// one remote call and then updated entry by entry after saves and deletes.
/// </summary>
public class HolidaysSharedStateService(IApplicationContextProvider applicationContextProvider,
    ICacheService cache, IHolidayRpc holidayRpc, ILogger<HolidaysSharedStateService> logger,
    ISharedStateRegistryService sharedStateRegistryService)
    : EntitySharedStateServiceBase<Holiday2>("holidays", cache, logger, sharedStateRegistryService)
{
    private readonly IApplicationContextProvider _applicationContextProvider = applicationContextProvider;

    private readonly IHolidayRpc _holidayRpc = holidayRpc;

    public override async Task<IReadOnlyList<Holiday2>> GetEntitiesAsync()
    {
        return (await GetOrLoadCachedEntitiesAsync()).AsReadOnly();
    }

    /// <summary>
    /// Serves from the cache unless forceReload is set. A miss or a forced reload fetches the
    /// single entry remotely and stores it.
    /// </summary>
    public override async Task<Holiday2> GetEntityAsync(long id, bool forceReload)
    {
        var entities = await GetOrLoadCachedEntitiesAsync();

        Holiday2? entity = null;

        if (!forceReload)
            entity = entities.Where(o => o.Id == id).FirstOrDefault();

        if (entity == null)
        {
            entity = await _holidayRpc.GetHolidayAsync(id);

            if (entity != null)
                await SetEntityAsync(entity, false);
        }

        return entity;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // The remote delete runs first, so if it throws the cached entry is kept.
        await _holidayRpc.DeleteHolidayAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<Holiday2> SaveEntityAsync(Holiday2 entity)
    {
        // Read from the input before saving, since the entity is replaced by the one the server
        // returns.
        var isNew = entity.IsNew();
        entity = await _holidayRpc.SaveHolidayAsync(entity);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<Holiday2>> LoadEntitiesAsync()
    {
        return (await _holidayRpc.GetCompaniesGroupHolidaysAsync(_applicationContextProvider.IdCompaniesGroup)).ToList();
    }

    private Task<List<Holiday2>> GetOrLoadCachedEntitiesAsync()
    {
        // With no companies group selected there is nothing to load: an empty list is returned and
        // nothing is cached.
        if (!_applicationContextProvider.IdCompaniesGroupValue.HasValue)
            return Task.FromResult(new List<Holiday2>());

        return Cache.GetOrAddAsync(StoreKey, LoadEntitiesAsync, BaseCacheExpiry, async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
    }
}
