/*
 * Tracks changes to an entity's properties to decide whether saving needs an audit-trail comment.
 * The constructor looks up the company's required audit-comment targets for the object type.
 * ResetChanges snapshots the unmodified entity, DetectChanges compares a modified entity with that
 * snapshot and stores the result in Changes, and SavingChangesRequireAuditTrailComment reads
 * Changes. The empty implementation answers false and reports no changes, for use where auditing
 * is not wanted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Zenrinia.Commons.Util;

using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.HR;

namespace Gallerio.Zenrinia.Helpers.AuditTrail
{
    public class EntityChangesAuditingHelper<TEntity> : IEntityChangesAuditingHelper<TEntity> where TEntity : class
    {
        private readonly bool _auditCommentRequired;
        private readonly IEnumerable<string> _limitCommentRequiredToProperties = Enumerable.Empty<string>();
        private readonly IEnumerable<PropertyInfo> _propertiesToCheckForChanges = Enumerable.Empty<PropertyInfo>();

        /// <summary>
        /// Each entry maps a property name to a pair whose first item is the snapshot value and
        /// second item the modified value.
        /// </summary>
        public Dictionary<string, System.Tuple<object, object>> Changes { get; private set; } = new Dictionary<string, System.Tuple<object, object>>();
        private Dictionary<string, object> _originalValues = new Dictionary<string, object>();

        /// <summary>
        /// When the object type has no entry, the helper stays unconfigured: no properties are
        /// selected and no comment is ever required.
        /// </summary>
        public EntityChangesAuditingHelper(CompanyHRConfiguration companyHRConfiguration, AuditObjectType auditObjectType)
        {
            string[] arrCommentPendingProperties;
            if (companyHRConfiguration.GetRequiredAuditingCommentsTargets().TryGetValue(auditObjectType, out arrCommentPendingProperties))
            {
                _auditCommentRequired = true;
                _limitCommentRequiredToProperties = arrCommentPendingProperties;
                _propertiesToCheckForChanges = AuditingHelper.GetPropertiesForType<TEntity>();
            }
        }

        public bool HasChanges => Changes.Any();

        public bool SavingChangesRequireAuditTrailComment
        {
            get
            {
                if (!_auditCommentRequired) return false; //company is not configured for audit comments
                if (!HasChanges) return false; // nothing will change

                if (!_limitCommentRequiredToProperties.Any()) return true; // no particular properties (CompanyHRConfiguration.GetRequiredAuditingCommentsTargets returned an empty array), any change need a comment
                if (Changes.Keys.Any(pName => _limitCommentRequiredToProperties.Contains(pName))) return true; // there are chenges to any of the properties contained in the _limitCommentRequiredToProperties (properties configured in CompanyHRConfiguration.HRAuditCommentRequiredPropertiesList)

                return false;
            }
        }

        public void ResetChanges(TEntity unmodifiedEntity)
        {
            _originalValues = unmodifiedEntity.GetValues(_propertiesToCheckForChanges);
            this.Changes = new Dictionary<string, System.Tuple<object, object>>();
        }
        public Dictionary<string, System.Tuple<object, object>> DetectChanges(TEntity modifiedEntity, bool stopToFirst = false)
        {
            var result = new Dictionary<string, System.Tuple<object, object>> { };
            // ResetChanges must run first whenever properties are selected; without a snapshot
            // there is nothing to compare against.
            if (!_originalValues.Any() && _propertiesToCheckForChanges.Any())
                throw new System.Exception("Sistema di rilevazione modifiche non inizializzato: passare l'istanza non modificata dei dati a ResetChanges().");

            //-------------------------------------------------------------------------
            var modifiedValues = modifiedEntity.GetValues(_propertiesToCheckForChanges);
            foreach (var keyName in modifiedValues.Keys)
            {
                // oldValue holds the modified value and newValue the snapshot value, so the tuples
                // below store the snapshot first.
                var oldValue = modifiedValues[keyName];
                var newValue = _originalValues[keyName];

                if (oldValue == null && newValue == null)
                {
                    continue;
                }

                // Exactly one side null counts as a change, for example null to 5.
                if (oldValue == null || newValue == null)
                {
                    result.Add(keyName, new System.Tuple<object, object>(newValue, oldValue));
                    // With stopToFirst the loop ends after the first difference, so Changes then
                    // holds just one entry for the comment check.
                    if (stopToFirst) break;
                    continue;
                }

                // Compared with the modified value's Equals, so types without value equality
                // differ unless both are the same instance.
                if (!oldValue.Equals(newValue))
                {
                    result.Add(keyName, new System.Tuple<object, object>(newValue, oldValue));
                    if (stopToFirst) break;
                }
            }

            // Changes is replaced, not merged, so each call reflects only the latest comparison.
            this.Changes = result;
            return result;
        }
    }
    public class EntityChangesAuditingHelperEmptyImplementation<TEntity> : IEntityChangesAuditingHelper<TEntity>
        where TEntity : class
    {
        public bool HasChanges => false;
        public bool SavingChangesRequireAuditTrailComment => false;

        public void ResetChanges(TEntity unmodifiedEntity)
        {

        }

        public Dictionary<string, System.Tuple<object, object>> DetectChanges(TEntity modifiedEntity, bool stopToFirst = false)
        {
            // Always returns the same empty dictionary instance.
            return Changes;
        }

        public Dictionary<string, System.Tuple<object, object>> Changes { get; } = new Dictionary<string, System.Tuple<object, object>>();
    }
}
