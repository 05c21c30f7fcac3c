/*
 * Shows one due date with its state as a grid row: the constructor copies the search result's
 * values by reflection, label properties turn the employee and due date type ids into text through
 * two static tables, and the two enums go through GetEnumLabel.
 */
using Gallerio.Zenrinia.Data.HR;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.HR;

/// <summary>
/// Grid row of the due dates register: one due date and its state, copied from the search
/// result.
/// </summary>
public class DueDateResultDataView : DueDateWithState
{
    public DueDateResultDataView()
    {
    }

    public DueDateResultDataView(DueDateWithState dueDate)
    {
        UtilReflection.ShallowCopy(dueDate, this);
    }

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();

    public static Dictionary<long, string> DueDateTypeLabels { get; set; } = new();

    [LabelFor(nameof(IdEmployee))]
    public string EmployeeLabel => EmployeesLabels.GetValueOrDefault(IdEmployee, IdEmployee.ToString());

    [LabelFor(nameof(IdDueDateType))]
    public string DueDateTypeLabel => DueDateTypeLabels.GetValueOrDefault(IdDueDateType ?? 0, IdDueDateType.ToString());

    /// <summary>
    /// Differs from DueDateTypeLabel above: this one labels the DueDateType enum, that one the
    /// IdDueDateType reference through its table.
    /// </summary>
    [LabelFor(nameof(DueDateType))]
    public string DueDateKindLabel => DueDateType.GetEnumLabel();

    [LabelFor(nameof(DueDateState))]
    public string DueDateStateLabel => DueDateState.GetEnumLabel();
}
