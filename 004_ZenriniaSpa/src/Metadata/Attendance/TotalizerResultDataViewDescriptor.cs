/*
 * Describes the totalizer result table: sixteen fields are declared, thirteen are placed in the
 * display order, and rows are sorted by employee and then by totalizer definition.
 */
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Attendance;

namespace Zenrinia.Spa.Metadata.Attendance;

public class TotalizerResultDataViewDescriptor()
    : TableDescriptor<TotalizerResultDataView>("TotalizerResultDataView")
{
    protected override void BuildFieldDescriptors()
    {
        // ComputedDate is the only field with an explicit data type, TempDate; value fields such
        // as AccruedValue and RemainingTotal pass only a name.
        base.AddFields<TotalizerResultDataView>(
                new FieldDescriptor("Id"),
                new FieldDescriptor("AccruedValue"),
                new FieldDescriptor("ComputedDate", FieldDataType.TempDate),
                new FieldDescriptor("ComputedValue"),
                new FieldDescriptor("IdEmployeeCategory"),
                new FieldDescriptor("IdEmployeeLevel"),
                new FieldDescriptor("IdEmployee"),
                new FieldDescriptor("Expected"),
                new FieldDescriptor("ExpectedRemaining"),
                new FieldDescriptor("IdTotalizerDefinition"),
                new FieldDescriptor("InitialValue"),
                new FieldDescriptor("RemainingOnComputed"),
                new FieldDescriptor("RemainingTotal"),
                new FieldDescriptor("RemainingValue"),
                new FieldDescriptor("ReportedValue"),
                new FieldDescriptor("Tags")
            );

        // Begins with employee, category and definition, then the initial value and computed date,
        // then the value columns ending with the expected ones; Id, IdEmployeeLevel and Tags are
        // declared but not named here.
        base.SetFieldsOrder("IdEmployee", "IdEmployeeCategory", "IdTotalizerDefinition", "InitialValue", "ComputedDate",
            "AccruedValue",
            "ComputedValue", "RemainingValue", "ReportedValue", "RemainingOnComputed", "RemainingTotal", "Expected",
            "ExpectedRemaining");

        base.SetSortOrder(new FieldSort("IdEmployee"), new FieldSort("IdTotalizerDefinition"));
    }
}
