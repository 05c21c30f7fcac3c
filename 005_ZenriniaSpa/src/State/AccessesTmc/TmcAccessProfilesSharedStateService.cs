#nullable disable
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Zenrinia.Spa.Rpc.AccessesTmc.TmcAccessProfile;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.AccessesTmc
{
    /// <summary>
    /// Servicio compartido para el estado de los perfiles de accesos TMC.
    /// </summary>
    public class TmcAccessProfilesSharedStateService : EntitySharedStateServiceBase<TmcAccessProfile>
    {
        /// <summary>
        /// Proveedor de contexto de aplicación.
        /// </summary>
        private readonly IApplicationContextProvider _applicationContextProvider;

        /// <summary>
        /// RPC para los perfiles de accesos TMC.
        /// </summary>
        private readonly ITmcAccessProfileRpc _payExportConfigurationRpc;

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        /// <param name="applicationContextProvider">Provedor de contexto de aplicación.</param>
        /// <param name="cache">Servicio de caché.</param>
        /// <param name="payExportConfigurationRpc">RPC para los perfiles de accesos TMC.</param>
        /// <param name="logger">Logger.</param>
        /// <param name="sharedStateRegistryService">Registro de estados compartidos.</param>
        public TmcAccessProfilesSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, ITmcAccessProfileRpc payExportConfigurationRpc, ILogger<TmcAccessProfilesSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("tmc-access-profiles", cache, logger, sharedStateRegistryService)
        {
            _applicationContextProvider = applicationContextProvider;
            _payExportConfigurationRpc = payExportConfigurationRpc;
        }

        /// <inheritdoc/>
        public async override Task<IReadOnlyList<TmcAccessProfile>> GetEntitiesAsync()
        {
            // The returned view wraps the shared cached list, so later cache updates show through
            // it; an empty list comes back when no company is set.
            List<TmcAccessProfile> cachedEntities = await GetOrLoadCachedEntitiesAsync();
            return cachedEntities.AsReadOnly();
        }

        /// <inheritdoc/>
        public async override Task<TmcAccessProfile> GetEntityAsync(long id, bool forceReload)
        {
            // Loading the full list comes first even with forceReload, which fills the cache on a
            // cold start before the single lookup.
            List<TmcAccessProfile> cachedEntities = await GetOrLoadCachedEntitiesAsync();

            TmcAccessProfile entity = null;

            if (!forceReload)
            {
                // Only a cache miss or forceReload goes on to the RPC; a cache hit never reaches
                // the server.
                entity = cachedEntities.Where(o => o.Id == id).FirstOrDefault();
            }

            // Obtener la entidad si el forceReload está activo o no se ha obtenido desde el cache
            if (entity is null)
            {
                // The RPC is called by id alone, so with no company set a profile can still be
                // fetched and then added to the cache.
                entity = await _payExportConfigurationRpc.GetTmcAccessProfileAsync(id);

                // Si no se encuentra nada en la BBDD no se encola
                if (entity is not null)
                {
                    // Encolar las entidades obtenidas
                    await SetEntityAsync(entity, false);
                }
            }

            // Null when the id is in neither the cache nor the server result.
            return entity;
        }

        /// <inheritdoc/>
        public async override Task DeleteEntityAsync(long id)
        {
            // Comunicarse con la BBDD para borrar la entidad
            await _payExportConfigurationRpc.DeleteTmcAccessProfileAsync(id);

            // Desencolar entidad
            await RemoveEntityAsync(id);
        }

        /// <inheritdoc/>
        public async override Task<TmcAccessProfile> SaveEntityAsync(TmcAccessProfile entity)
        {
            // IsNew is captured before the save because the entity returned by the RPC replaces
            // the argument.
            bool isNew = entity.IsNew();

            // Comunicarse con la BBDD para guardar la entidad
            entity = await _payExportConfigurationRpc.SaveTmcAccessProfileAsync(entity);

            // Encolar la entidad
            await SetEntityAsync(entity, isNew);

            // The RPC result is returned so callers see the values assigned by the save.
            return entity;
        }

        /// <summary>
        /// Carga las entidades para almacenar en caché.
        /// </summary>
        /// <returns>Lista de tareas en ejecución.</returns>
        private async Task<List<TmcAccessProfile>> LoadEntitiesAsync()
        {
            // Profiles are loaded for IdCompany as read at load time; only the current company's
            // data ends up under StoreKey.
            IEnumerable<TmcAccessProfile> entities = (await _payExportConfigurationRpc.GetTmcAccessProfilesAsync(_applicationContextProvider.IdCompany)).AsEnumerable();

            return entities.ToList();
        }

        /// <summary>
        /// Obtener desde el caché o cargar las entidades y almacenar en el caché.
        /// </summary>
        /// <returns>Tarea en ejecución.</returns>
        private Task<List<TmcAccessProfile>> GetOrLoadCachedEntitiesAsync()
        {
            // Without a company there is nothing to load: a fresh empty list is returned and the
            // cache is neither read nor written, so no change notification fires.
            if (_applicationContextProvider.IdCompanyValue is null)
            {
                // A new list on each call, so anything added to it is lost and never reaches the
                // cache.
                return Task.FromResult(new List<TmcAccessProfile>());
            }
            else
            {
                // The callback tells listeners when the list is stored; expiry follows
                // BaseCacheExpiry from the base class.
                return Cache.GetOrAddAsync(StoreKey, LoadEntitiesAsync, BaseCacheExpiry, async () =>
                {
                    await NotifyStateChangedAsync(new StateChangedEventArgs());
                });
            }
        }
    }
}
