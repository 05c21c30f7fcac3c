/*
 * Describes the employee request table: twenty-four fields are declared, twenty-two of them are
 * given a display order, and rows are sorted by Id.
 */
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Attendance;

namespace Zenrinia.Spa.Metadata.Attendance;

public class EmployeeRequestsTableDescriptor()
    : TableDescriptor<EmployeeRequestDataView>("employeeRequests")
{
    protected override void BuildFieldDescriptors()
    {
        // Fields are declared in alphabetical order; Minutes is the only one given an explicit
        // data type, FieldDataType.Int, while the others pass only a name.
        base.AddFields<EmployeeRequestDataView>(
            new FieldDescriptor("ApprovalComment"),
            new FieldDescriptor("ApprovalDate"),
            new FieldDescriptor("ApprovalState"),
            new FieldDescriptor("ClockingDirection"),
            new FieldDescriptor("DateCreated"),
            new FieldDescriptor("DateTime1"),
            new FieldDescriptor("DateTime2"),
            new FieldDescriptor("ForDeletion"),
            new FieldDescriptor("Id"),
            new FieldDescriptor("IdClockingCausal"),
            new FieldDescriptor("IdEmployee"),
            new FieldDescriptor("IdEmployeeLevel"),
            new FieldDescriptor("IdJob"),
            new FieldDescriptor("IdResponsibleApprover"),
            new FieldDescriptor("IdSupervisorApprover"),
            new FieldDescriptor("IdUserApprover"),
            new FieldDescriptor("IdVoice"),
            new FieldDescriptor("IsCancelled"),
            new FieldDescriptor("Minutes", FieldDataType.Int),
            new FieldDescriptor("Notes"),
            new FieldDescriptor("OverwritePreceding"),
            new FieldDescriptor("ParentalLeaveRef"),
            new FieldDescriptor("RequestType"),
            new FieldDescriptor("State")
        );

        // Places identity and request dates first, then request flags and minutes, then approvers,
        // states and comments, with creation and approval dates last; IdEmployeeLevel and
        // ParentalLeaveRef are declared above but not named here.
        base.SetFieldsOrder(
            "Id",
            "IdEmployee",
            "DateTime1",
            "DateTime2",
            "RequestType",
            "IsCancelled",
            "IdVoice",
            "ClockingDirection",
            "ForDeletion",
            "OverwritePreceding",
            "Minutes",
            "IdClockingCausal",
            "IdJob",
            "IdResponsibleApprover",
            "IdSupervisorApprover",
            "IdUserApprover",
            "State",
            "ApprovalState",
            "Notes",
            "ApprovalComment",
            "DateCreated",
            "ApprovalDate"
        );
        // Sorting by Id matches the first column of the field order, so rows and the leading
        // column follow the same key.
        base.SetSortOrder(new FieldSort("Id"));
    }
}
