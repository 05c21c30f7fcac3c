/*
 * Keeps the variables of the current companies group in the shared cache under "variables". They
 * are read through GetOrLoadCachedEntitiesAsync, with LoadVariablesAsync as the loader and a
 * callback that raises a general state-changed event. GetEntityAsync serves from that list unless
 * forceReload is set; otherwise it fetches one variable by id and caches it as not new. Saves and
 * deletes reach the server first and touch the cache only after the RPC returns.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Rpc.Application.Variables;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Application;

/// <inheritdoc cref="EntitySharedStateServiceBase{TEntity}" />
public class VariablesSharedStateService : EntitySharedStateServiceBase<Variable2>
{
    #region members

    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IVariableRpc _variableRpc;

    #endregion

    #region constructor

    public VariablesSharedStateService(IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        IVariableRpc variableRpc,
        ILogger<VariablesSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("variables", cache, logger,
        sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _variableRpc = variableRpc;
    }

    #endregion

    #region Implementation of IBaseSharedStateService

    /// <inheritdoc />
    public override async Task<IReadOnlyList<Variable2>> GetEntitiesAsync()
    {
        var entities = await GetOrLoadCachedEntitiesAsync();
        return entities.AsReadOnly();
    }

    public override async Task<Variable2> GetEntityAsync(long id, bool forceReload)
    {
        var entities = await GetOrLoadCachedEntitiesAsync();
        Variable2 variable = null;
        // forceReload skips the cached match. For example, id 12 present in the list but forced
        // still goes to GetVariableAsync, and the result is written back through
        // SetEntityAsync(variable, false).
        if (!forceReload) variable = entities.Where(o => o.Id == id).FirstOrDefault();

        if (variable == null)
        {
            // A null from the server is returned as is, and nothing is cached.
            variable = await _variableRpc.GetVariableAsync(id);

            if (variable != null)
                await SetEntityAsync(variable, false);
        }

        return variable;
    }

    /// <inheritdoc />
    public override async Task DeleteEntityAsync(long id)
    {
        // Invoca la acción remota para borrar el registro cuyo id es recibido.
        await _variableRpc.DeleteVariableAsync(id);

        // Elimina el registro de la cache.
        await RemoveEntityAsync(id);
    }

    /// <inheritdoc />
    public override async Task<Variable2> SaveEntityAsync(Variable2 entity)
    {
        // Captured before the RPC, because entity is reassigned to the server's copy.
        var isNew = entity.IsNew();

        // Invoca la acción remota necesaria para guardar el registro.
        entity = await _variableRpc.SaveVariableAsync(entity);

        // Agrega el registro a la cache.
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    #endregion

    #region member methods

    private async Task<List<Variable2>> LoadVariablesAsync()
    {
        // Both a companies group and an authenticated user are needed to query the server; missing
        // either yields an empty list for the loader.
        if (_applicationContextProvider.IdCompaniesGroupValue == null)
            return new List<Variable2>();

        var companiesGroupId = _applicationContextProvider.IdCompaniesGroup;

        var isAuthenticated = _applicationContextProvider.IsAuthenticated;
        return isAuthenticated
            ? (await _variableRpc.GetVariablesAsync(companiesGroupId)).ToList()
            : new List<Variable2>();
    }

    private Task<List<Variable2>> GetOrLoadCachedEntitiesAsync()
    {
        return Cache.GetOrAddAsync(StoreKey, () => LoadVariablesAsync(), BaseCacheExpiry,
            async () => { await NotifyStateChangedAsync(new StateChangedEventArgs()); });
    }

    #endregion
}
