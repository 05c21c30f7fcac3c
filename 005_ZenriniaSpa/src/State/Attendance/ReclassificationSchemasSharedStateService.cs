/*
 * Keeps the companies group's reclassification schemas in the shared cache and calls the RPC
 * service for reads, deletes and saves. Every public method goes through
 * GetOrLoadCachedEntitiesAsync, which fills the cache store from LoadReclassificationSchemasAsync.
 * Single reads, deletes and saves then update the cached list through the base class's
 * SetEntityAsync and RemoveEntityAsync. A failed save resets the whole shared state.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Rpc.Attendance.ReclassificationSchema;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Attendance;

/// <summary>
/// Shared cache of the companies group's reclassification schemas under the
/// "reclassification-schemas" store; a schema is saved together with its operations.
/// </summary>
public class ReclassificationSchemasSharedStateService : EntitySharedStateServiceBase<ReclassificationSchema2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IReclassificationSchemaRpc _reclassificationSchemaRpc;

    public ReclassificationSchemasSharedStateService(
        IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        IReclassificationSchemaRpc reclassificationSchemaRpc,
        ILogger<ReclassificationSchemasSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService)
        : base("reclassification-schemas", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _reclassificationSchemaRpc = reclassificationSchemaRpc;
    }

    public override async Task<IReadOnlyList<ReclassificationSchema2>> GetEntitiesAsync()
    {
        // AsReadOnly wraps the cached list without copying it, so callers see later changes made
        // to the cache.
        return (await GetOrLoadCachedEntitiesAsync()).AsReadOnly();
    }

    public override async Task<ReclassificationSchema2?> GetEntityAsync(long id, bool forceReload)
    {
        var list = await GetOrLoadCachedEntitiesAsync();

        // With forceReload the cached copy is ignored and the schema always comes from the RPC. A
        // schema the RPC does not find is returned as null and nothing is stored.
        var reclassificationSchema = forceReload
            ? default(ReclassificationSchema2)
            : list.Where(o => o.Id == id).FirstOrDefault();

        if (reclassificationSchema is null)
        {
            reclassificationSchema = await _reclassificationSchemaRpc.GetReclassificationSchemaAsync(id);
            if (reclassificationSchema is not null)
            {
                // Passed with isNew false, since the schema already exists on the server.
                await SetEntityAsync(reclassificationSchema, false);
            }
        }

        return reclassificationSchema;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // The server delete comes first; if it throws, the cached list keeps the schema.
        await _reclassificationSchemaRpc.DeleteReclassificationSchemaAsync(id);
        await RemoveEntityAsync(id);
    }

    /// <summary>
    /// Always throws: schemas are saved only together with their operations, through the overload below.
    /// </summary>
    public override Task<ReclassificationSchema2> SaveEntityAsync(ReclassificationSchema2 entity)
    {
        throw new NotImplementedException("Use the complete save methods.");
    }

    public async Task<ReclassificationSchema2> SaveEntityAsync(ReclassificationSchema2 entity,
        IEnumerable<ReclassificationSchemaOperation2> operations)
    {
        try
        {
            // Read before the RPC, because the entity the RPC returns replaces the argument.
            var isNew = entity.IsNew();
            entity = await _reclassificationSchemaRpc.SaveReclassificationSchemaAsync(entity, operations);
            await SetEntityAsync(entity, isNew);

            return entity;
        }
        catch (Exception)
        {
            // Any failure, from the RPC or from updating the cache, resets the shared state before
            // the exception is rethrown unchanged.
            await ResetStateAsync();
            throw;
        }
    }

    private async Task<List<ReclassificationSchema2>> LoadReclassificationSchemasAsync()
    {
        if (_applicationContextProvider.IsAuthenticated)
        {
            var reclassificationSchemas = await _reclassificationSchemaRpc
                .GetReclassificationSchemasAsync(_applicationContextProvider.IdCompaniesGroup);

            return reclassificationSchemas.ToList();
        }

        return new List<ReclassificationSchema2>();
    }

    private Task<List<ReclassificationSchema2>> GetOrLoadCachedEntitiesAsync()
    {
        // With no companies group, a new empty list is returned each time and the cache is neither
        // read nor filled.
        if (!_applicationContextProvider.IdCompaniesGroupValue.HasValue)
        {
            return Task.FromResult(new List<ReclassificationSchema2>());
        }

        // The last argument is handed to the cache and raises a state-changed notification for the
        // subscribers of this store.
        return Cache.GetOrAddAsync(StoreKey, LoadReclassificationSchemasAsync, BaseCacheExpiry, async () =>
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        });
    }
}
