/*
 * Reads and writes an employee's due dates through the due-date RPC without a cached list. Every
 * GetEntitiesAsync(idEmployee) call goes to LoadDueDateAsync and so to the RPC. Single reads fetch
 * from the RPC and store the result in the shared state. Saves go through the RPC, optionally
 * naming an employee due date to renew, and the returned entity is stored. Deletes remove the
 * entry and raise a Removed notification carrying the id.
 */
using Zenrinia.Spa.Rpc.HR.DueDates;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.State.HR;
/// <summary>
/// Entity's shared state service
/// </summary>
public class DueDatesSharedStateService : EntitySharedStateServiceBase<DueDate>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IDueDateRpc _dueDateRpc;

    public DueDatesSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IDueDateRpc eventRpc, ILogger<DueDatesSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("due-dates", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _dueDateRpc = eventRpc;
    }
    public override Task<IReadOnlyList<DueDate>> GetEntitiesAsync()
    {
        throw new NotImplementedException("Can not read all entities for this entity type.");
    }
    /// <summary>
    /// Lists are per employee. Each call issues a new RPC request, and an unauthenticated context
    /// yields an empty list.
    /// </summary>
    public async Task<IReadOnlyList<DueDate>> GetEntitiesAsync(long idEmployee)
    {
        var objs = await GetOrLoadCachedEntitiesAsync(idEmployee);
        return objs.AsReadOnly();
    }
    /// <summary>
    /// No cached list is searched here and forceReload is not read; a non-null RPC result is passed
    /// to SetEntityAsync.
    /// </summary>
    public override async Task<DueDate?> GetEntityAsync(long id, bool forceReload)
    {
        DueDate? result = null;
        if (result is null)
        {
            result = await _dueDateRpc.GetDueDateAsync(id);
            if (result != null)
                await SetEntityAsync(result);
        }
        return result;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _dueDateRpc.DeleteDueDateAsync(id);
        await RemoveEntityAsync(id);
        // Sent after the removal, so listeners learn which id went away.
        await NotifyStateChangedAsync(new StateChangedEventArgs(id, StateChangeReason.Removed));
    }

    public override Task<DueDate> SaveEntityAsync(DueDate entity)
    {
        // Delegates to the overload below with no due date to renew.
        return SaveEntityAsync(entity, null);
    }

    /// <summary>
    /// idEmployeeDueDateToRenew is passed unchanged to the RPC save; isNew is read before the RPC
    /// result replaces entity.
    /// </summary>
    public async Task<DueDate> SaveEntityAsync(DueDate entity, long? idEmployeeDueDateToRenew)
    {
        bool isNew = entity.IsNew();
        entity = await _dueDateRpc.SaveDueDateAsync(entity, idEmployeeDueDateToRenew);
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    private async Task<List<DueDate>> LoadDueDateAsync(long idEmployee)
    {
        if (_applicationContextProvider.IsAuthenticated)
        {
            var entities = await _dueDateRpc.GetDueDatesAsync(idEmployee);
            return entities.ToList();
        }
        else
            return new List<DueDate>();
    }

    /// <summary>
    /// Goes straight to LoadDueDateAsync; no cache entry is read or written.
    /// </summary>
    private async Task<List<DueDate>> GetOrLoadCachedEntitiesAsync(long idEmployee)
    {
        return await LoadDueDateAsync(idEmployee);
    }
}
