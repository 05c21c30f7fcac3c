/*
 * Describes the working day anomaly table with six name-only fields, five of them given a display
 * order, sorted by Date.
 */
using Zenrinia.Spa.DataViews.Attendance;
using Gallerio.Zenrinia.Metadata;

namespace Zenrinia.Spa.Metadata.Attendance;

public class WorkingDayAnomalyDataViewDescriptor()
    : TableDescriptor<WorkingDayAnomalyDataView>("WorkingDayAnomalyDataView")
{
    protected override void BuildFieldDescriptors()
    {
        base.AddFields<WorkingDayAnomalyDataView>(
                new FieldDescriptor("AnomalyLevel"),
                new FieldDescriptor("AnomalyType"),
                new FieldDescriptor("Date"),
                new FieldDescriptor("DayState"),
                new FieldDescriptor("Id"),
                new FieldDescriptor("IdEmployee")
            );

        // DayState is declared above but is not part of this order.
        base.SetFieldsOrder("Id", "IdEmployee", "Date", "AnomalyType","AnomalyLevel");
        // Date is the third column here yet drives the sort.
        base.SetSortOrder(new FieldSort("Date"));
    }
}
