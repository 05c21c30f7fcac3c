/*
 * Base for shared state services that keep a list of entities in the cache under one store key and
 * notify subscribers when that list changes. Subclasses implement fetching, saving and deleting,
 * while the protected helpers edit the cached List<TEntity> in place and then raise a notification
 * carrying the affected id and a reason. RefreshEntitiesAsync merges freshly loaded entities into
 * the cached list by id, and ResetStateAsync drops the cache entry so that the next read finds
 * nothing cached.
 */
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.Services.Cache;
using Gallerio.Zenrinia.Model;

namespace Zenrinia.Spa.State
{
    public abstract class EntitySharedStateServiceBase<TEntity> : SharedStateServiceBase, IEntitySharedStateServiceBase<TEntity>
        where TEntity : IEntity
    {
        private readonly ICacheService _cache;
        /// <summary>
        /// Cache key for the entity list; every read, the in-place edits and the reset use this
        /// key.
        /// </summary>
        private readonly string _storeKey;

        #region Abstract and Virtual methods

        public abstract Task<IReadOnlyList<TEntity>> GetEntitiesAsync();

        public abstract Task<TEntity> GetEntityAsync(long id, bool forceReload);

        public Task<TEntity> GetEntityAsync(long id) => GetEntityAsync(id, false);

        public abstract Task DeleteEntityAsync(long id);

        public abstract Task<TEntity> SaveEntityAsync(TEntity entity);

        /// <summary>
        /// The default throws, so RefreshEntitiesAsync fails for a subclass that has a cached list
        /// but does not override this.
        /// </summary>
        protected virtual Task<IEnumerable<TEntity>> LoadUpdatedEntitiesByIdAsync(IEnumerable<long> idEntities)
        {
            throw new NotImplementedException("This method is not implemented in this StateService class.");
        }
        #endregion

        public EntitySharedStateServiceBase(
            string storeKey,
            ICacheService cache,
            ILogger logger,
            ISharedStateRegistryService sharedStateRegistryService
        )
            : base(logger, sharedStateRegistryService)
        {
            _cache = cache;
            _storeKey = storeKey;
        }

        protected ICacheService Cache => _cache;

        protected string StoreKey => _storeKey;

        #region Public methods
        /// <summary>
        /// When nothing is cached, this falls back to a full GetEntitiesAsync and raises no
        /// notification itself; otherwise it merges the reloaded entities and notifies once.
        /// </summary>
        public async Task RefreshEntitiesAsync(IEnumerable<long> idEntities)
        {
            var cachedEntities = GetDataEntitiesList() as List<TEntity>;
            if (cachedEntities is null)
            {
                await GetEntitiesAsync();
            }
            else
            {
                // ToDictionary throws if the cached list holds two entities with the same Id.
                Dictionary<long, TEntity> cachedEntitiesById = cachedEntities.ToDictionary(o => o.Id);
                IEnumerable<TEntity> updateEntities = await LoadUpdatedEntitiesByIdAsync(idEntities);
                foreach (TEntity entity in updateEntities)
                {
                    // Remove followed by Add replaces a cached entity, and an id that is not yet
                    // cached is simply added. Example: cached ids 1 and 2, reloaded 2 and 3, gives
                    // a list with 1, the reloaded 2, and 3; requested ids that the loader does not
                    // return keep their cached entity.
                    if (cachedEntitiesById.TryGetValue(entity.Id, out TEntity? cachedEntity))
                    {
                        cachedEntitiesById.Remove(entity.Id);
                    }
                    cachedEntitiesById.Add(entity.Id, entity);
                }
                // Clearing and refilling keeps the same list instance, so the cached list is
                // updated without storing it again.
                cachedEntities.Clear();
                cachedEntities.AddRange(cachedEntitiesById.Values);
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            }
        }

        /// <inheritdoc />
        public override async Task ResetStateAsync()
        {
            // After removal, GetDataEntitiesList returns null until a new list is stored under the
            // key.
            _cache.RemoveData(_storeKey);
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Gets the cached entities.
        /// </summary>
        protected List<TEntity>? GetDataEntitiesList()
        {
            return _cache.GetData<List<TEntity>>(_storeKey);
        }

        /// <summary>
        /// Removes de entity with the specified id from the cached entities.
        /// </summary>
        /// <param name="id">Identifier of the entity to remove.</param>
        protected async Task RemoveEntityAsync(long id)
        {
            var data = GetDataEntitiesList();
            if (data is not null)
            {
                // Only the first entity with a matching Id is removed; when nothing is cached or
                // the id is absent, no notification is raised.
                var entity = data.Where(o => o.Id == id).FirstOrDefault();
                if (entity is not null)
                {
                    data.Remove(entity);
                    await NotifyStateChangedAsync(
                        new StateChangedEventArgs(id, StateChangeReason.Removed)
                    );
                }
            }
        }

        /// <summary>
        /// Sets the entity changes in the cached entities.
        /// </summary>
        /// <param name="entity">Referenced entity.</param>
        /// <param name="isNew">Indicates whether the entity is new or not. When the entity is new, there is a reason code Added on the event.</param>
        protected async Task SetEntityAsync(TEntity entity, bool isNew = false)
        {
            // When no list is cached, the entity is not added and no notification is raised.
            var data = GetDataEntitiesList();
            if (data is not null)
            {
                var currentEntity = data.Where(o => o.Id == entity.Id).FirstOrDefault();
                if (currentEntity is not null)
                {
                    data.Remove(currentEntity);
                }

                // The new or replacing entity is appended at the end, so its previous position in
                // the list is not kept.
                data.Add(entity);

                // isNew only chooses the reason reported. The add-or-replace step is the
                // same either way.
                StateChangeReason state = isNew
                    ? StateChangeReason.Added
                    : StateChangeReason.Changed;

                await NotifyStateChangedAsync(new StateChangedEventArgs(entity.Id, state));
            }
        }
        #endregion
    }
}
