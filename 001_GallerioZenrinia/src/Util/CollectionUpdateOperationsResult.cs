using System.Collections.Generic;
using System.Linq;

namespace Gallerio.Zenrinia.Util
{
    /// <summary>
    /// Representa el resultado de detectar dos listas correspondientes a detectar cambios.
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    public class CollectionUpdateOperationsResult<TEntity> where TEntity : Model.IEntity
    {
        /// <summary>
        /// Pairs in ToUpdate count only when their values differ, so a result holding only
        /// unchanged pairs reports no changes.
        /// </summary>
        public bool HasChanges => ToUpdate.Any(o => o.HasChanges()) || ToCreate.Count > 0 || ToDelete.Count > 0;

        public List<TEntity> ToCreate { get; } = new List<TEntity>();

        /// <summary>
        /// Representa las entidades que en la segunda lista tienen al misma y puede que han sido modificadas
        /// </summary>
        public List<EntitiesForUpdate<TEntity>> ToUpdate { get; } = new List<EntitiesForUpdate<TEntity>>();

        public List<TEntity> ToDelete { get; } = new List<TEntity>();
    }
}
