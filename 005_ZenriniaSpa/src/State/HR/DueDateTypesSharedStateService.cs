/*
 * Caches the due date types of the context's companies group and passes reads, saves and deletes
 * to the due-date-type RPC. The cached list comes from GetOrLoadCachedEntitiesAsync, whose loader
 * LoadEmployeeDueDateTypesAsync queries by IdCompaniesGroup and returns an empty list when nobody
 * is authenticated. GetEntityAsync looks for a matching Id in that list before asking the RPC, and
 * stores any non-null RPC result. Save and delete call the RPC first, so the shared state changes
 * only once the call has returned.
 */
using Zenrinia.Spa.Rpc.HR.DueDates;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.State.HR;

/// <summary>
/// Entity's shared state service
/// </summary>
public class DueDateTypesSharedStateService : EntitySharedStateServiceBase<DueDateType>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IDueDateTypeRpc _dueDateTypeRpc;

    public DueDateTypesSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IDueDateTypeRpc dueDateTypeRpc, ILogger<DueDateTypesSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("due-date-types", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _dueDateTypeRpc = dueDateTypeRpc;
    }

    public override async Task<IReadOnlyList<DueDateType>> GetEntitiesAsync()
    {
        var entities = await GetOrLoadCachedEntitiesAsync();
        return entities.AsReadOnly();
    }
    /// <summary>
    /// Example: for id 7 with forceReload false, a cached type with Id 7 is returned without an RPC
    /// call. With forceReload true, or when 7 is absent, the RPC is asked and its non-null result
    /// is passed to SetEntityAsync.
    /// </summary>
    public override async Task<DueDateType?> GetEntityAsync(long id, bool forceReload)
    {
        var entities = await GetOrLoadCachedEntitiesAsync();
        DueDateType? result = null;
        if (!forceReload)
            result = entities.Where(o => o.Id == id).FirstOrDefault();
        if (result is null)
        {
            result = await _dueDateTypeRpc.GetDueDateTypeAsync(id);
            if (result != null)
                await SetEntityAsync(result);
        }
        return result;
    }
    public override async Task DeleteEntityAsync(long id)
    {
        await _dueDateTypeRpc.DeleteDueDateTypeAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<DueDateType> SaveEntityAsync(DueDateType entity)
    {
        // Read before saving, because the RPC's returned entity overwrites the argument;
        // SetEntityAsync receives the flag with it.
        bool isNew = entity.IsNew();
        entity = await _dueDateTypeRpc.SaveDueDateTypeAsync(entity);
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    private async Task<List<DueDateType>> LoadEmployeeDueDateTypesAsync()
    {
        if (_applicationContextProvider.IsAuthenticated)
        {
            var entities = await _dueDateTypeRpc.GetDueDateTypesAsync(_applicationContextProvider.IdCompaniesGroup);
            return entities.ToList();
        }
        else
            return new List<DueDateType>();
    }

    private Task<List<DueDateType>> GetOrLoadCachedEntitiesAsync()
    {
        // The callback given to the cache raises a state-changed notification that carries no id.
        return Cache.GetOrAddAsync(StoreKey,
            LoadEmployeeDueDateTypesAsync,
            BaseCacheExpiry,
            async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });
    }
}
