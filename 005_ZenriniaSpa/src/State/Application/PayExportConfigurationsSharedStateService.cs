/*
 * Keeps the pay export configurations of the current company in the shared cache under
 * "pay-export-configurations". Every read first goes through GetOrLoadCachedEntitiesAsync, which
 * asks the cache for the stored list and supplies LoadEntitiesAsync as the loader, plus a callback
 * that raises a general state-changed event. Saves and deletes call the RPC first and only then
 * update the cache through the base SetEntityAsync or RemoveEntityAsync, so an RPC exception
 * leaves the cached list untouched.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Rpc.Companies.PayExportConfiguration;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Application;

/// <inheritdoc cref="EntitySharedStateServiceBase{TEntity}" />
public class
    PayExportConfigurationsSharedStateService : EntitySharedStateServiceBase<PayExportConfiguration>
{
    #region members

    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IPayExportConfigurationRpc _payExportConfigurationRpc;

    #endregion

    #region constructor

    public PayExportConfigurationsSharedStateService(IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        IPayExportConfigurationRpc payExportConfigurationRpc,
        ILogger<PayExportConfigurationsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base(
        "pay-export-configurations", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _payExportConfigurationRpc = payExportConfigurationRpc;
    }

    #endregion

    #region Implementation of IBaseSharedStateService

    /// <inheritdoc />
    public override async Task<IReadOnlyList<PayExportConfiguration>> GetEntitiesAsync()
    {
        var entities = await GetOrLoadCachedEntitiesAsync();
        return entities.AsReadOnly();
    }

    /// <summary>
    /// Looks the id up in the cached list unless forceReload is set. On a miss or a forced reload
    /// it fetches the single record from the server and, when found, writes it into the cache as an
    /// existing entity (isNew false). The list is still loaded first even when forceReload is true.
    /// </summary>
    public override async Task<PayExportConfiguration> GetEntityAsync(long id, bool forceReload)
    {
        var entities = await GetOrLoadCachedEntitiesAsync();
        PayExportConfiguration payExportConfiguration = null;
        if (!forceReload) payExportConfiguration = entities.Where(o => o.Id == id).FirstOrDefault();

        if (payExportConfiguration == null)
        {
            payExportConfiguration = await _payExportConfigurationRpc.GetPayExportConfigurationAsync(id);

            if (payExportConfiguration != null) await SetEntityAsync(payExportConfiguration, false);
        }

        return payExportConfiguration;
    }

    /// <inheritdoc />
    public override async Task DeleteEntityAsync(long id)
    {
        // Invoca la acción remota para borrar el registro cuyo id es recibido.
        await _payExportConfigurationRpc.DeletePayExportConfigurationAsync(id);

        // Elimina el registro de la cache.
        await RemoveEntityAsync(id);
    }

    /// <inheritdoc />
    public override async Task<PayExportConfiguration> SaveEntityAsync(PayExportConfiguration entity)
    {
        // Read from the entity as passed in, before the server's returned copy replaces it, so the
        // cache learns whether this save created the record.
        var isNew = entity.IsNew();

        // Invoca la acción remota necesaria para guardar el registro.
        entity = await _payExportConfigurationRpc.SavePayExportConfigurationAsync(entity);

        // Agrega el registro a la cache.
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    #endregion

    #region member methods

    private async Task<List<PayExportConfiguration>> LoadEntitiesAsync()
    {
        // With no company selected, the loader returns an empty list instead of calling the RPC.
        if (_applicationContextProvider.IdCompanyValue == null)
            return new List<PayExportConfiguration>();

        var companyId = _applicationContextProvider.IdCompany;

        return (await _payExportConfigurationRpc.GetPayExportConfigurationsAsync(companyId)).ToList();
    }

    private Task<List<PayExportConfiguration>> GetOrLoadCachedEntitiesAsync()
    {
        return Cache.GetOrAddAsync(StoreKey, () => LoadEntitiesAsync(), BaseCacheExpiry,
            async () => { await NotifyStateChangedAsync(new StateChangedEventArgs()); });
    }

    #endregion
}
