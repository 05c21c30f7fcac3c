#nullable disable
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Zenrinia.Spa.Rpc.AccessesTmc.TmcAccessWeekModel;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.AccessesTmc
{
    /// <summary>
    /// Servicio compartido para el estado de los modelos semanales de accesos TMC.
    /// </summary>
    public class TmcAccessWeekModelsSharedStateService : EntitySharedStateServiceBase<TmcAccessWeekModel>
    {
        /// <summary>
        /// Proveedor de contexto de aplicación.
        /// </summary>
        private readonly IApplicationContextProvider _applicationContextProvider;

        /// <summary>
        /// RPC para los modelos semanales de accesos TMC.
        /// </summary>
        private readonly ITmcAccessWeekModelRpc _payExportConfigurationRpc;

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        /// <param name="applicationContextProvider">Provedor de contexto de aplicación.</param>
        /// <param name="cache">Servicio de caché.</param>
        /// <param name="payExportConfigurationRpc">RPC para los modelos semanales de accesos TMC.</param>
        /// <param name="logger">Logger.</param>
        /// <param name="sharedStateRegistryService">Registro de estados compartidos.</param>
        public TmcAccessWeekModelsSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, ITmcAccessWeekModelRpc payExportConfigurationRpc, ILogger<TmcAccessWeekModelsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("tmc-access-week-models", cache, logger, sharedStateRegistryService)
        {
            _applicationContextProvider = applicationContextProvider;
            _payExportConfigurationRpc = payExportConfigurationRpc;
        }

        /// <inheritdoc/>
        public async override Task<IReadOnlyList<TmcAccessWeekModel>> GetEntitiesAsync()
        {
            // The view wraps the shared cached list, so callers see later cache changes through
            // it.
            List<TmcAccessWeekModel> cachedEntities = await GetOrLoadCachedEntitiesAsync();
            return cachedEntities.AsReadOnly();
        }

        /// <inheritdoc/>
        public async override Task<TmcAccessWeekModel> GetEntityAsync(long id, bool forceReload)
        {
            // Loading the whole list comes first even with forceReload, so a cold cache is filled
            // before the single lookup.
            List<TmcAccessWeekModel> cachedEntities = await GetOrLoadCachedEntitiesAsync();

            TmcAccessWeekModel entity = null;

            if (!forceReload)
            {
                // A cache hit skips the RPC; only a miss or forceReload reaches the server.
                entity = cachedEntities.Where(o => o.Id == id).FirstOrDefault();
            }

            // Obtener la entidad si el forceReload está activo o no se ha obtenido desde el cache
            if (entity is null)
            {
                // A null result is not cached, so a repeated lookup of an unknown id calls the
                // server again each time.
                entity = await _payExportConfigurationRpc.GetTmcAccessWeekModelAsync(id);

                // Si no se encuentra nada en la BBDD no se encola
                if (entity is not null)
                {
                    // Encolar las entidades obtenidas
                    await SetEntityAsync(entity, false);
                }
            }

            // Null when the id is in neither the cache nor the server.
            return entity;
        }

        /// <inheritdoc/>
        public async override Task DeleteEntityAsync(long id)
        {
            // Comunicarse con la BBDD para borrar la entidad
            await _payExportConfigurationRpc.DeleteTmcAccessWeekModelAsync(id);

            // Desencolar entidad
            await RemoveEntityAsync(id);
        }

        /// <inheritdoc/>
        public async override Task<TmcAccessWeekModel> SaveEntityAsync(TmcAccessWeekModel entity)
        {
            // IsNew is read before the save, as the RPC result replaces the argument and is what
            // gets cached.
            bool isNew = entity.IsNew();

            // Comunicarse con la BBDD para guardar la entidad
            entity = await _payExportConfigurationRpc.SaveTmcAccessWeekModelAsync(entity);

            // Encolar la entidad
            await SetEntityAsync(entity, isNew);

            // The saved entity from the RPC is returned so callers get the values set by the
            // server.
            return entity;
        }

        /// <summary>
        /// Carga las entidades para almacenar en caché.
        /// </summary>
        /// <returns>Lista de tareas en ejecución.</returns>
        private async Task<List<TmcAccessWeekModel>> LoadEntitiesAsync()
        {
            // Week models are loaded for IdCompany as read at load time, and the list is cached
            // under StoreKey.
            IEnumerable<TmcAccessWeekModel> entities = (await _payExportConfigurationRpc.GetTmcAccessWeekModelsAsync(_applicationContextProvider.IdCompany)).AsEnumerable();

            return entities.ToList();
        }

        /// <summary>
        /// Obtener desde el caché o cargar las entidades y almacenar en el caché.
        /// </summary>
        /// <returns>Tarea en ejecución.</returns>
        private Task<List<TmcAccessWeekModel>> GetOrLoadCachedEntitiesAsync()
        {
            // Without a company there is nothing to load: an empty list is returned and the cache
            // is neither read nor written.
            if (_applicationContextProvider.IdCompanyValue is null)
            {
                return Task.FromResult(new List<TmcAccessWeekModel>());
            }

            // The callback tells listeners once the list is stored.
            return Cache.GetOrAddAsync(StoreKey, LoadEntitiesAsync, BaseCacheExpiry, async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });
        }
    }
}
