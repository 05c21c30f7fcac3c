/*
 * Describes the audit data variation table by building the field list and the display order as
 * lists, then handing each to the base as an array. The order leads with when and by whom a change
 * was made. Next come the target, owner and parent objects, then the changed field with its old
 * and new values, and the user comment last.
 */
using Zenrinia.Spa.DataViews.Application;
using Gallerio.Zenrinia.Metadata;

namespace Zenrinia.Spa.Metadata.Application;

public class DataVariationDataViewDescriptor()
    : TableDescriptor<DataVariationDataView>("DataVariationDataView")
{
    protected override void BuildFieldDescriptors()
    {
        // All fourteen fields are declared by name only, with no data type argument.
        var descriptors = new List<FieldDescriptor>
        {
            new FieldDescriptor("AuditVariationType"),
            new FieldDescriptor("FieldDescription"),
            new FieldDescriptor("IdUser"),
            new FieldDescriptor("NewValue"),
            new FieldDescriptor("NewValueDescription"),
            new FieldDescriptor("OldValue"),
            new FieldDescriptor("OldValueDescription"),
            new FieldDescriptor("OwnerObjectDescription"),
            new FieldDescriptor("ParentObjectDescription"),
            new FieldDescriptor("ParentObjectType"),
            new FieldDescriptor("TargetObjectDescription"),
            new FieldDescriptor("TargetObjectType"),
            new FieldDescriptor("UserComment"),
            new FieldDescriptor("VariationDateTime")
        };

        base.AddFields<DataVariationDataView>(descriptors.ToArray());

        // Holds the same fourteen names as the declared list, only in a different sequence.
        var fieldsOrder = new List<string>
        {
            "VariationDateTime",
            "IdUser",
            "AuditVariationType",
            "TargetObjectType",
            "TargetObjectDescription",
            "OwnerObjectDescription",
            "ParentObjectType",
            "ParentObjectDescription",
            "FieldDescription",
            "OldValue",
            "OldValueDescription",
            "NewValue",
            "NewValueDescription",
            "UserComment"
        };

        base.SetFieldsOrder(fieldsOrder.ToArray());
        // Sorts on VariationDateTime, which is also the first field in the order above.
        base.SetSortOrder(new FieldSort("VariationDateTime"));
    }
}
