/*
 * Describes the planned time table with eight fields, declared with PlannedTime2 as the type
 * argument, and sorts rows by Date and then by IdEmployee.
 */
using Zenrinia.Spa.DataViews.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Metadata;

namespace Zenrinia.Spa.Metadata.Attendance;

public class PlannedTimeDataViewDescriptor()
    : TableDescriptor<PlannedTimeDataView>("PlannedTimeDataView")
{
    protected override void BuildFieldDescriptors()
    {
        // BeginTime and EndTime are typed DateDayTime, Date is TempDate and FromRequest is
        // Boolean; the other four pass only a name.
        base.AddFields<PlannedTime2>(
            new FieldDescriptor("Id"),
            new FieldDescriptor("IdEmployee"),
            new FieldDescriptor("BeginTime", FieldDataType.DateDayTime),
            new FieldDescriptor("Canceled"),
            new FieldDescriptor("Date", FieldDataType.TempDate),
            new FieldDescriptor("EndTime", FieldDataType.DateDayTime),
            new FieldDescriptor("FromRequest", FieldDataType.Boolean),
            new FieldDescriptor("Notes")
        );

        base.SetFieldsOrder("Id", "FromRequest", "IdEmployee", "Date", "BeginTime", "EndTime", "Canceled", "Notes");
        base.SetSortOrder(new FieldSort("Date"), new FieldSort("IdEmployee"));
    }
}
