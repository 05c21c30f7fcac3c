/*
 * Reads and writes an employee's courses through the employee-course RPC, with no cached list and
 * no authentication check. GetEntitiesAsync(idEmployee) loads the employee's courses from the RPC
 * on every call, and GetEntityAsync fetches one course and stores it in the shared state. Saves go
 * through the overload that also sends the course sessions. Deletes remove the entry and raise a
 * Removed notification with its id.
 */
using Zenrinia.Spa.Rpc.HR.EmployeeCourses;
using Zenrinia.Spa.Services.Cache;
using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.State.HR;
/// <summary>
/// Entity's shared state service
/// </summary>
public class EmployeeCoursesSharedStateService : EntitySharedStateServiceBase<EmployeeCourse2>
{
    private readonly IEmployeeCourseRpc _courseRpc;

    public EmployeeCoursesSharedStateService(ICacheService cache,
        IEmployeeCourseRpc courseRpc,
        ILogger<EmployeeCoursesSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService) :
        base("employee-courses", cache, logger, sharedStateRegistryService)
    {
        _courseRpc = courseRpc;
    }

    public override Task<IReadOnlyList<EmployeeCourse2>> GetEntitiesAsync()
    {
        throw new NotImplementedException("Can not read all entities for this entity type.");
    }

    public async Task<IReadOnlyList<EmployeeCourse2>> GetEntitiesAsync(long idEmployee)
    {
        var objs = await GetOrLoadCachedEntitiesAsync(idEmployee);
        return objs.AsReadOnly();
    }
    /// <summary>
    /// No cache lookup happens: each call asks the RPC, and forceReload is not read.
    /// </summary>
    public override async Task<EmployeeCourse2?> GetEntityAsync(long id, bool forceReload)
    {
        EmployeeCourse2? result = null;
        if (result is null)
        {
            result = await _courseRpc.GetEmployeeCourseAsync(id);
            if (result != null)
                await SetEntityAsync(result);
        }
        return result;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _courseRpc.DeleteEmployeeCourseAsync(id);
        await RemoveEntityAsync(id);
        // The notification follows RemoveEntityAsync and names the removed id.
        await NotifyStateChangedAsync(new StateChangedEventArgs(id, StateChangeReason.Removed));
    }

    public override Task<EmployeeCourse2> SaveEntityAsync(EmployeeCourse2 entity)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// The sessions go to the RPC together with the course in one save call; isNew is taken before
    /// the returned entity replaces the argument.
    /// </summary>
    public async Task<EmployeeCourse2> SaveEntityAsync(EmployeeCourse2 entity, IEnumerable<EmployeeCourseSession2> sessions)
    {
        bool isNew = entity.IsNew();
        entity = await _courseRpc.SaveEmployeeCourseAsync(entity, sessions);
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    private async Task<List<EmployeeCourse2>> LoadEmployeeCoursesAsync(long idEmployee)
    {
        var entities = await _courseRpc.GetEmployeeCoursesAsync(idEmployee, true);
        return entities.ToList();
    }

    /// <summary>
    /// Each call reloads from the RPC; nothing is cached here.
    /// </summary>
    private async Task<List<EmployeeCourse2>> GetOrLoadCachedEntitiesAsync(long idEmployee)
    {
        return await LoadEmployeeCoursesAsync(idEmployee);
    }
}
