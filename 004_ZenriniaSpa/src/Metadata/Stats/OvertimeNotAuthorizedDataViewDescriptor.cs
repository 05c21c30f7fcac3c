/*
 * Describes the OvertimeNotAuthorizedDataView table: three fields (employee name, day date and
 * unauthorized overtime), kept in that order and sorted by employee name.
 */
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Stats;

namespace Zenrinia.Spa.Metadata.Stats;

public class OvertimeNotAuthorizedDataViewDescriptor : TableDescriptor<OvertimeNotAuthorizedDataView>
{
    public OvertimeNotAuthorizedDataViewDescriptor ()
        : base ("OvertimeNotAuthorizedDataView")
    {
    }


    protected override void BuildFieldDescriptors ()
    {
        AddFields<OvertimeNotAuthorizedDataView> (
            new FieldDescriptor ("EmployeeName"),
            new FieldDescriptor ("DayDate"),
            new FieldDescriptor ("OvertimeNotAuthorized"));
        SetFieldsOrder (
            "EmployeeName", "DayDate", "OvertimeNotAuthorized");
        // Only the name is a sort key, so this code defines no order among one employee's days.
        SetSortOrder (
            new FieldSort ("EmployeeName", FieldSortMode.Ascending));
    }
}
