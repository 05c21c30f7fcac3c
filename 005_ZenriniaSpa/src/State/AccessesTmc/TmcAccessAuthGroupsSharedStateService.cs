#nullable disable
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Zenrinia.Spa.Rpc.AccessesTmc.TmcAccessAuthGroup;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.AccessesTmc
{
    /// <summary>
    /// Servicio compartido para el estado de los grupos de autorización de accesos TMC.
    /// </summary>
    public class TmcAccessAuthGroupsSharedStateService : EntitySharedStateServiceBase<TmcAccessAuthGroup>
    {
        /// <summary>
        /// Proveedor de contexto de aplicación.
        /// </summary>
        private readonly IApplicationContextProvider _applicationContextProvider;

        /// <summary>
        /// RPC para los grupos de autorización de accesos TMC.
        /// </summary>
        private readonly ITmcAccessAuthGroupRpc _tmcAccessAuthGroupRpc;

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        /// <param name="applicationContextProvider">Provedor de contexto de aplicación.</param>
        /// <param name="cache">Servicio de caché.</param>
        /// <param name="tmcAccessAuthGroupRpc">RPC para los grupos de autorización de accesos TMC.</param>
        /// <param name="logger">Logger.</param>
        /// <param name="sharedStateRegistryService">Registro de estados compartidos.</param>
        public TmcAccessAuthGroupsSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, ITmcAccessAuthGroupRpc tmcAccessAuthGroupRpc, ILogger<TmcAccessAuthGroupsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("tmc-access-auth-groups", cache, logger, sharedStateRegistryService)
        {
            _applicationContextProvider = applicationContextProvider;
            _tmcAccessAuthGroupRpc = tmcAccessAuthGroupRpc;
        }

        /// <inheritdoc/>
        public async override Task<IReadOnlyList<TmcAccessAuthGroup>> GetEntitiesAsync()
        {
            // The list returned here is the cached instance itself, so callers get a read-only
            // view over shared state rather than a copy.
            List<TmcAccessAuthGroup> cachedEntities = await GetOrLoadCachedEntitiesAsync();
            return cachedEntities.AsReadOnly();
        }

        /// <inheritdoc/>
        public async override Task<TmcAccessAuthGroup> GetEntityAsync(long id, bool forceReload)
        {
            // The cache is loaded first even when forceReload is set, so a reload of one entity
            // also fills the whole list on a cold cache.
            List<TmcAccessAuthGroup> cachedEntities = await GetOrLoadCachedEntitiesAsync();

            TmcAccessAuthGroup entity = null;

            if (!forceReload)
            {
                // Only a cache miss or forceReload reaches the RPC below; a hit never makes a
                // remote call.
                entity = cachedEntities.Where(o => o.Id == id).FirstOrDefault();
            }

            // Obtener la entidad si el forceReload está activo o no se ha obtenido desde el cache
            if (entity is null)
            {
                entity = await _tmcAccessAuthGroupRpc.GetTmcAccessAuthGroupAsync(id);

                // Si no se encuentra nada en la BBDD no se encola
                if (entity is not null)
                {
                    // Encolar las entidades obtenidas
                    await SetEntityAsync(entity, false);
                }
            }

            // Null when neither the cache nor the RPC knows the id; callers must handle that.
            return entity;
        }

        /// <inheritdoc/>
        public async override Task DeleteEntityAsync(long id)
        {
            // Comunicarse con la BBDD para borrar la entidad
            await _tmcAccessAuthGroupRpc.DeleteTmcAccessAuthGroupAsync(id);

            // Desencolar entidad
            await RemoveEntityAsync(id);
        }

        /// <inheritdoc/>
        public async override Task<TmcAccessAuthGroup> SaveEntityAsync(TmcAccessAuthGroup entity)
        {
            // IsNew must be read before saving, because the saved entity returned by the RPC
            // replaces the argument and its new state is what goes to SetEntityAsync.
            bool isNew = entity.IsNew();

            // Comunicarse con la BBDD para guardar la entidad
            entity = await _tmcAccessAuthGroupRpc.SaveTmcAccessAuthGroupAsync(entity);

            // Encolar la entidad
            await SetEntityAsync(entity, isNew);

            // Return the RPC result, not the argument, so callers see the values set by the save.
            return entity;
        }

        /// <summary>
        /// Carga las entidades para almacenar en caché.
        /// </summary>
        /// <returns>Lista de tareas en ejecución.</returns>
        private async Task<List<TmcAccessAuthGroup>> LoadEntitiesAsync()
        {
            // Loads only the current company's groups; IdCompany is read at load time, so the
            // cache holds one company's data under StoreKey.
            IEnumerable<TmcAccessAuthGroup> entities = (await _tmcAccessAuthGroupRpc.GetTmcAccessAuthGroupsAsync(_applicationContextProvider.IdCompany)).AsEnumerable();

            return entities.ToList();
        }

        /// <summary>
        /// Obtener desde el caché o cargar las entidades y almacenar en el caché.
        /// </summary>
        /// <returns>Tarea en ejecución.</returns>
        private Task<List<TmcAccessAuthGroup>> GetOrLoadCachedEntitiesAsync()
        {
            // Without a company there is nothing to load: an empty list is returned and the cache
            // is neither read nor written.
            if (_applicationContextProvider.IdCompanyValue is null)
            {
                return Task.FromResult(new List<TmcAccessAuthGroup>());
            }

            // The callback runs NotifyStateChangedAsync so listeners learn about the newly stored
            // list; expiry follows BaseCacheExpiry from the base class.
            return Cache.GetOrAddAsync(StoreKey, LoadEntitiesAsync, BaseCacheExpiry, async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });
        }
    }
}
