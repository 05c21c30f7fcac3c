using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Model;

namespace Zenrinia.Spa.State;

/// <summary>
/// Es la interfaz base de todos los servicios de estado/cache de entidades.
/// </summary>
public interface IEntitySharedStateServiceBase<TEntity> : ISharedStateService where TEntity : IEntity {
    /// <summary>
    /// Elimina de forma asíncrona la entidad con id dado.
    /// </summary>
    Task DeleteEntityAsync(long id);

    /// <summary>
    /// Devuelve de forma asíncrona todas las entidades cacheadas.
    /// </summary>
    Task<IReadOnlyList<TEntity>> GetEntitiesAsync();

    /// <summary>
    /// Devuelve de forma asíncrona para la entidad con id dado.
    /// </summary>
    /// <param name="id">El id de la entidad a recuperar.</param>
    /// <param name="forceReload">Flag que indica se tiene que ignorar la caché y volver a cargar desde el backend. True para no usar caché.</param>
    /// <returns>La entidad que se recupera</returns>
    Task<TEntity> GetEntityAsync(long id, bool forceReload);

    /// <summary>
    /// Devuelve de forma asíncrona la entidad con id dado, usando la caché.
    /// </summary>
    Task<TEntity> GetEntityAsync(long id);

    /// <summary>
    /// Guarda de forma asíncrona la entidad dada.
    /// </summary>
    Task<TEntity> SaveEntityAsync(TEntity entity);

    /// <summary>
    /// Refresca de forma asíncrona los datos de estado
    /// </summary>
    Task RefreshEntitiesAsync(IEnumerable<long> idEntities);
}
