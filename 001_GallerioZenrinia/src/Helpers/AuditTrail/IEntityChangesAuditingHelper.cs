using System.Collections.Generic;

namespace Gallerio.Zenrinia.Helpers.AuditTrail
{
    /// <summary>
    /// Tracks the property changes of an entity and tells whether saving them needs an audit comment.
    /// </summary>
    public interface IEntityChangesAuditingHelper<TEntity> where TEntity : class
    {
        bool HasChanges { get; }

        bool SavingChangesRequireAuditTrailComment { get; }

        Dictionary<string, System.Tuple<object, object>> Changes { get; }

        void ResetChanges(TEntity unmodifiedEntity);

        Dictionary<string, System.Tuple<object, object>> DetectChanges(TEntity modifiedEntity, bool stopToFirst = false);
    }
}
