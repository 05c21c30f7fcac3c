using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Rpc.Attendance.ClockingCausal;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Attendance;

/// <summary>
/// Shared cache of the current companies group's clocking causals under the "clocking-causals" store; the list is loaded in
/// one remote call and then updated entry by entry after saves and deletes.
/// </summary>
public class ClockingCausalsSharedStateService(IApplicationContextProvider applicationContextProvider,
    ICacheService cache, IClockingCausalRpc clockingCausalRpc, ILogger<ClockingCausalsSharedStateService> logger,
    ISharedStateRegistryService sharedStateRegistryService)
    : EntitySharedStateServiceBase<ClockingCausal2>("clocking-causals", cache, logger, sharedStateRegistryService)
{
    private readonly IApplicationContextProvider _applicationContextProvider = applicationContextProvider;

    private readonly IClockingCausalRpc _clockingCausalRpc = clockingCausalRpc;

    public override async Task<IReadOnlyList<ClockingCausal2>> GetEntitiesAsync()
    {
        return (await GetOrLoadCachedEntitiesAsync()).AsReadOnly();
    }

    /// <summary>
    /// Serves from the cache unless forceReload is set. A miss or a forced reload fetches the
    /// single entry remotely and stores it.
    /// </summary>
    public override async Task<ClockingCausal2> GetEntityAsync(long id, bool forceReload)
    {
        var entities = await GetOrLoadCachedEntitiesAsync();

        ClockingCausal2? entity = null;

        if (!forceReload)
            entity = entities.Where(o => o.Id == id).FirstOrDefault();

        if (entity == null)
        {
            entity = await _clockingCausalRpc.GetClockingCausalAsync(id);

            if (entity != null)
                await SetEntityAsync(entity, false);
        }

        return entity;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // The remote delete runs first, so if it throws the cached entry is kept.
        await _clockingCausalRpc.DeleteClockingCausalAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<ClockingCausal2> SaveEntityAsync(ClockingCausal2 entity)
    {
        // Read from the input before saving, since the entity is replaced by the one the server
        // returns.
        var isNew = entity.IsNew();
        entity = await _clockingCausalRpc.SaveClockingCausalAsync(entity);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<ClockingCausal2>> LoadEntitiesAsync()
    {
        return (await _clockingCausalRpc.GetClockingCausalsAsync(_applicationContextProvider.IdCompaniesGroup)).ToList();
    }

    private Task<List<ClockingCausal2>> GetOrLoadCachedEntitiesAsync()
    {
        // With no companies group selected there is nothing to load: an empty list is returned and
        // nothing is cached.
        if (!_applicationContextProvider.IdCompaniesGroupValue.HasValue)
            return Task.FromResult(new List<ClockingCausal2>());

        return Cache.GetOrAddAsync(StoreKey, LoadEntitiesAsync, BaseCacheExpiry, async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
    }
}
