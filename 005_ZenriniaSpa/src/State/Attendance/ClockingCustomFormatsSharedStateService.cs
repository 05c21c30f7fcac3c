/*
 * Caches the list of clocking custom formats and keeps it in step with the server through the
 * clocking custom format RPC. The list is read from the shared cache under StoreKey and is loaded
 * from the server when it is absent. When the application context is not authenticated, the loader
 * returns an empty list instead of calling the server. Single lookups, saves and deletes go to the
 * server first and then update the cached list.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Rpc.Attendance.ClockingCustomFormat;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Attendance;

public class ClockingCustomFormatsSharedStateService : EntitySharedStateServiceBase<ClockingCustomFormat2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IClockingCustomFormatRpc _clockingCustomFormatRpc;

    public ClockingCustomFormatsSharedStateService(IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        IClockingCustomFormatRpc clockingCustomFormatRpc,
        ILogger<ClockingCustomFormatsSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService) : base("clocking-custom-formats",
        cache,
        logger,
        sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _clockingCustomFormatRpc = clockingCustomFormatRpc;
    }

    public override async Task<IReadOnlyList<ClockingCustomFormat2>> GetEntitiesAsync()
        => (await GetOrLoadCachedEntitiesAsync()).AsReadOnly();

    public override async Task<ClockingCustomFormat2?> GetEntityAsync(long id, bool forceReload)
    {
        var entities = await GetOrLoadCachedEntitiesAsync();

        ClockingCustomFormat2? workRisk = null;
        if (!forceReload)
            workRisk = entities.Where(o => o.Id == id).FirstOrDefault();
        if (workRisk is null)
        {
            workRisk = await _clockingCustomFormatRpc.GetClockingCustomFormatAsync(id);
            if (workRisk is not null)
                await SetEntityAsync(workRisk, false);
        }
        return workRisk;
    }

    /// <summary>
    /// The server delete comes first, so if that call throws, RemoveEntityAsync is not reached and
    /// the cached entry stays.
    /// </summary>
    public override async Task DeleteEntityAsync(long id)
    {
        await _clockingCustomFormatRpc.DeleteClockingCustomFormatAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<ClockingCustomFormat2> SaveEntityAsync(ClockingCustomFormat2 entity)
    {
        // The flag is taken before the save because the returned entity replaces the argument.
        var isNew = entity.IsNew();
        entity = await _clockingCustomFormatRpc.SaveClockingCustomFormatAsync(entity);
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    private async Task<List<ClockingCustomFormat2>> LoadClockingCustomFormatsAsync()
    {
        // Only an authenticated context reaches the server, and the call takes no company or group
        // ID.
        if (_applicationContextProvider.IsAuthenticated)
        {
            var workRisks = await _clockingCustomFormatRpc.GetClockingCustomFormatsAsync();
            return workRisks.ToList();
        }
        return [];
    }

    /// <summary>
    /// The last argument is a callback that calls NotifyStateChangedAsync with a new default
    /// argument object, and the cache decides when it runs.
    /// </summary>
    private Task<List<ClockingCustomFormat2>> GetOrLoadCachedEntitiesAsync()
        => Cache.GetOrAddAsync(StoreKey,
            LoadClockingCustomFormatsAsync,
            BaseCacheExpiry,
            () =>
            {
                return NotifyStateChangedAsync(new());
            });
}
