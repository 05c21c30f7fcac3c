/*
 * Holds what the due date dialog edits: the due date, the id of the due date being renewed, and
 * the type options as value/label pairs. The parameterless constructor gives an empty due date and
 * no options, for use before `Show` runs.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;

namespace Zenrinia.Spa.Views.Components.HR.DueDates;

public class EmployeeDueDateEditDialogModel
{
    public EmployeeDueDateEditDialogModel()
    {
        EmployeeDueDate = new DueDate();
        DueDateTypes = Enumerable.Empty<LongValueLabel>();
    }

    public EmployeeDueDateEditDialogModel(DueDate? employeeDueDate, IEnumerable<DueDateType> employeeDueDateTypes)
    {
        EmployeeDueDate = employeeDueDate;
        DueDateTypes = employeeDueDateTypes.ToValueLabels();
    }

    public DueDate EmployeeDueDate { get; init; }
    
    public long? IdEmployeeDueDateToRenew { get; set; }
    
    public IEnumerable<LongValueLabel> DueDateTypes { get; init; }

    /// <summary>
    /// A due date whose Id is 0 counts as new. The Id stays 0 until a save writes back the stored
    /// id.
    /// </summary>
    public bool IsNewEntity => EmployeeDueDate.Id == 0;
}
