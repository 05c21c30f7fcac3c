/*
 * Holds the filters for a search over audited data variations. They are a date range from the
 * first of the current month to today, an optional user, object type and variation type, and three
 * flags. Enum option lists are built per instance from localized labels. User options come from
 * ToValueLabels when users are given and are empty otherwise.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Model.HR.DataVariations
{
    public class DataVariationsSearchModel
    {
        public DateTime? FromDate { get; set; } = UtilDateTime.GetStartOfMonth(DateTime.Today);
        public DateTime? ToDate { get; set; } = UtilDateTime.Today;
        public IEnumerable<TypedValueLabelItem<AuditObjectType>> AuditObjectTypes { get; } = UtilAppLocalization.GetEnumTranslationLabels<AuditObjectType>();
        public IEnumerable<TypedValueLabelItem<AuditVariationType>> AuditVariationTypes { get; } = UtilAppLocalization.GetEnumTranslationLabels<AuditVariationType>();

        public DataVariationsSearchModel()
        {
            Users = Enumerable.Empty<LongValueLabel>();
        }

        public DataVariationsSearchModel(IEnumerable<User2> users)
        {
            Users = users.ToValueLabels();
        }

        public long? IdUser { get; set; }
        public bool NotSuitable { get; set; }
        public bool WithLimitations { get; set; }
        public bool WithPrescriptions { get; set; }
        public AuditObjectType? ObjectType { get; set; }
        public AuditVariationType? ObjectVariationType { get; set; }
        public IEnumerable<LongValueLabel> Users { get; set; }
    }
}
