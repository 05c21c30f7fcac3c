/*
 * Caches the courses of the context's companies group and routes lookups, saves and deletes
 * through the course RPC. GetOrLoadCachedEntitiesAsync supplies the cached list, which
 * LoadCoursesAsync loads for IdCompaniesGroup, or leaves empty when no user is authenticated.
 * GetEntityAsync searches that list by Id and falls back to the RPC, storing non-null results.
 * SaveEntityAsync and DeleteEntityAsync call the RPC first and update the shared state only after
 * it returns.
 */
using Zenrinia.Spa.Rpc.HR.Courses;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.State.HR;
/// <summary>
/// Entity's shared state service
/// </summary>
public class CoursesSharedStateService : EntitySharedStateServiceBase<Course2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly ICourseRpc _courseRpc;

    public CoursesSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, ICourseRpc courseRpc, ILogger<CoursesSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("courses", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _courseRpc = courseRpc;
    }

    public override async Task<IReadOnlyList<Course2>> GetEntitiesAsync()
    {
        var objs = await GetOrLoadCachedEntitiesAsync();
        return objs.AsReadOnly();
    }
    /// <summary>
    /// With forceReload true the list is still loaded, but the Id search is skipped, so the RPC
    /// copy is passed to SetEntityAsync; a null from the RPC is returned without touching the
    /// state.
    /// </summary>
    public override async Task<Course2?> GetEntityAsync(long id, bool forceReload)
    {
        var entities = await GetOrLoadCachedEntitiesAsync();
        Course2? result = null;
        if (!forceReload)
            result = entities.Where(o => o.Id == id).FirstOrDefault();
        if (result is null)
        {
            result = await _courseRpc.GetCourseAsync(id);
            if (result != null)
                await SetEntityAsync(result);
        }
        return result;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _courseRpc.DeleteCourseAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<Course2> SaveEntityAsync(Course2 entity)
    {
        // Captured before the RPC save, whose returned entity replaces the argument.
        bool isNew = entity.IsNew();
        entity = await _courseRpc.SaveCourseAsync(entity);
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    private async Task<List<Course2>> LoadCoursesAsync()
    {
        if (_applicationContextProvider.IsAuthenticated)
        {
            // Courses are scoped by IdCompaniesGroup, not by the single IdCompany.
            var entities = await _courseRpc.GetCoursesAsync(_applicationContextProvider.IdCompaniesGroup);
            return entities.ToList();
        }
        else
            return new List<Course2>();
    }

    private Task<List<Course2>> GetOrLoadCachedEntitiesAsync()
    {
        return Cache.GetOrAddAsync(StoreKey,
            LoadCoursesAsync,
            BaseCacheExpiry,
            async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });
    }
}
