/*
 * Builds grid rows for the absents/presents search by copying an employee's presence result and
 * adding the employee's identifying fields from the employee entity. Labels for the causal, the
 * terminals and the category are read from static maps shared by all rows. Those maps must be
 * filled before the grid reads them.
 */
using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Companies;

/// <summary>
/// Grid row of the absents/presents search: one employee's presence result, with the employee's
/// name, number, badge and category beside it.
/// </summary>
public class AbsentPresentDataView : AbsentPresentData
{
    public AbsentPresentDataView()
    {
    }

    public AbsentPresentDataView(Employee2 employee, AbsentPresentData result)
    {
        UtilReflection.ShallowCopy(result, this);

        EmployeeName = employee.GetFullName();
        EmployeeRegistrationNumber = employee.RegistrationNumber;
        Badge = employee.Badge1;
        IdEmployeeCategory = employee.IdEmployeeCategory;
    }

    public static Dictionary<long, string> ClockingCausalsLabels { get; set; } = new();

    /// <summary>
    /// Watch terminals by code.
    /// </summary>
    public static Dictionary<string, string> ClockingTerminalsLabels { get; set; } = new();

    /// <summary>
    /// Access-control terminals by code.
    /// </summary>
    public static Dictionary<string, string> AccessClockingTerminalsLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeeCategoriesLabels { get; set; } = new();

    public string EmployeeName { get; set; } = string.Empty;

    public string EmployeeRegistrationNumber { get; set; } = string.Empty;

    public string Badge { get; set; } = string.Empty;

    /// <summary>
    /// Taken from the employee rather than the result, and used as the key for
    /// EmployeeCategoryLabel.
    /// </summary>
    public long IdEmployeeCategory { get; set; }

    /// <summary>
    /// A null causal looks up key 0 and otherwise falls back to an empty string, since a null
    /// nullable's ToString is empty.
    /// </summary>
    [LabelFor(nameof(IdClockingCausal))]
    public string ClockingCausalLabel => ClockingCausalsLabels.GetValueOrDefault(IdClockingCausal ?? 0, IdClockingCausal.ToString());

    /// <summary>
    /// Terminals are keyed by code, and a code missing from the map is shown as the code itself.
    /// </summary>
    [LabelFor(nameof(TerminalId))]
    public string TerminalLabel => ClockingTerminalsLabels.GetValueOrDefault(TerminalId, TerminalId);

    [LabelFor(nameof(AccessTerminalId))]
    public string AccessTerminalLabel => AccessClockingTerminalsLabels.GetValueOrDefault(AccessTerminalId, AccessTerminalId);

    [LabelFor(nameof(IdEmployeeCategory))]
    public string EmployeeCategoryLabel => EmployeeCategoriesLabels.GetValueOrDefault(IdEmployeeCategory, IdEmployeeCategory.ToString());
}
