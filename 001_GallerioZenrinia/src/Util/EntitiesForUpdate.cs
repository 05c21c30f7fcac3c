using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.Util
{
    /// <summary>
    /// Identifica un par de entidades para actualizar.
    /// El Source debe de copiarse al target.
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    public class EntitiesForUpdate<TEntity> where TEntity : Model.IEntity
    {
        /// <summary>
        /// As built by DetectCollectionUpdateOperations, source is the entity from the new list and
        /// target is the matching one from the old list.
        /// </summary>
        public EntitiesForUpdate(TEntity source, TEntity target)
        {
            Source = source;
            Target = target;
        }

        public TEntity Source { get; }
        public TEntity Target { get; }

        /// <summary>
        /// Copia el source al target. Debe llevar como resultado lo mismo que un hago ObjectsEquals entre el source y el target
        /// </summary>
        public void ApplyChangesToTarget()
        {
            // Null values in Source do not overwrite Target.
            UtilReflection.ShallowCopy(Source, Target, copyNullValues: false);
        }

        public bool HasChanges()
        {
            // True when Source and Target differ by value comparison.
            return !UtilReflection.ObjectsEquals(Source, Target);
        }
    }
}
