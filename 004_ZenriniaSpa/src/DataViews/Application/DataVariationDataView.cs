/*
 * Flattens an audit search result into grid rows, one per changed field, and turns user ids and
 * enum values into display labels. CreateFromRpcResult walks each change and resolves its parent
 * and owner descriptions through GetObjectDescription. It then stamps the shared change fields
 * onto every row before adding that row's field values. User names come from the static UserLabels
 * map, which has to be filled before the label properties are read; ids missing from it are shown
 * as the number itself.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Rpc.Application.Data;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Application;

/// <summary>
/// Grid row of a data variation: one changed field of one audited change, with the change's
/// user, time, objects and comment beside it.
/// </summary>
public class DataVariationDataView
{
    /// <summary>
    /// Shared by every row, and UserLabel reads it on each access, so filling or replacing it also
    /// changes the labels of rows that were already created.
    /// </summary>
    public static Dictionary<long, string> UserLabels { get; set; } = new();

    public AuditVariationType AuditVariationType { get; set; }

    public long IdUser { get; set; }

    public DateTime VariationDateTime { get; set; }

    public AuditObjectType TargetObjectType { get; set; }

    public string TargetObjectDescription { get; set; } = string.Empty;

    public AuditObjectType? ParentObjectType { get; set; }

    public string ParentObjectDescription { get; set; } = string.Empty;

    public string OwnerObjectDescription { get; set; } = string.Empty;

    public string FieldDescription { get; set; } = string.Empty;

    public string OldValue { get; set; } = string.Empty;

    public string OldValueDescription { get; set; } = string.Empty;

    public string NewValue { get; set; } = string.Empty;

    public string NewValueDescription { get; set; } = string.Empty;

    public string UserComment { get; set; } = string.Empty;

    /// <summary>
    /// One row per changed field; a change with no fields gives one row of its own. Parent and
    /// owner objects are described from the result's descriptions by object type and id.
    /// </summary>
    public static IEnumerable<DataVariationDataView> CreateFromRpcResult(SearchDataVariationsResult result)
    {
        // Rows are produced lazily by yield, so the result is read only as the caller enumerates,
        // and enumerating twice builds new row objects.
        foreach (var variation in result.DataVariations)
        {
            var parentDescription = GetObjectDescription(result, variation.ParentObjectType, variation.IdParentObject);
            var ownerDescription = GetObjectDescription(result, variation.OwnerObjectType, variation.IdOwnerObject);

            // Each call builds a new object, so rows of the same change share values but never the
            // same instance, and setting field columns on one row leaves the others untouched.
            DataVariationDataView CreateRow() => new()
            {
                AuditVariationType = variation.VariationType,
                IdUser = variation.IdUser,
                VariationDateTime = variation.VariationDateTime,
                TargetObjectType = variation.TargetObjectType,
                TargetObjectDescription = variation.TargetObjectDescription ?? string.Empty,
                ParentObjectType = variation.ParentObjectType,
                ParentObjectDescription = parentDescription,
                OwnerObjectDescription = ownerDescription,
                UserComment = variation.UserComment ?? string.Empty
            };

            // A null entry list counts as empty; the single row it yields keeps empty field, old
            // value and new value columns.
            var entries = variation.Entries ?? Array.Empty<DataVariationEntry>();
            if (!entries.Any())
            {
                yield return CreateRow();
                continue;
            }

            // Example: a change with three entries gives three rows with the same user, time and
            // objects but different field and value columns.
            foreach (var entry in entries)
            {
                var row = CreateRow();
                row.FieldDescription = entry.FieldName ?? string.Empty;
                row.OldValue = entry.OldValue ?? string.Empty;
                row.OldValueDescription = entry.OldValueDescription ?? string.Empty;
                row.NewValue = entry.NewValue ?? string.Empty;
                row.NewValueDescription = entry.NewValueDescription ?? string.Empty;
                yield return row;
            }
        }
    }

    private static string GetObjectDescription(SearchDataVariationsResult result, AuditObjectType? objectType, long? idObject)
    {
        if (objectType == null || idObject == null)
            return string.Empty;

        // Two-level lookup, by object type in the outer map and by object id in the inner one; a
        // type or id absent at either level gives an empty string rather than an error.
        return result.ObjectDescriptionByTypeAndVariation.TryGetValue(objectType.Value, out var descriptions)
               && descriptions.TryGetValue(idObject.Value, out var description)
            ? description
            : string.Empty;
    }

    [LabelFor(nameof(IdUser))]
    public string UserLabel => UserLabels.GetValueOrDefault(IdUser, IdUser.ToString());

    [LabelFor(nameof(AuditVariationType))]
    public string AuditVariationTypeLabel => AuditVariationType.GetEnumLabel();

    [LabelFor(nameof(TargetObjectType))]
    public string TargetObjectTypeLabel => TargetObjectType.GetEnumLabel();

    [LabelFor(nameof(ParentObjectType))]
    public string ParentObjectTypeLabel => ParentObjectType?.GetEnumLabel() ?? string.Empty;
}
