using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.DataViews.Companies;

/// <summary>
/// Tree row of an employees hierarchy: one employee under its responsible in the hierarchy shown.
/// The responsible can be changed on the row and written back to the employee with
/// <see cref="ApplyChanges"/>.
/// </summary>
public class EmployeeHierarchyDataView
{
    private readonly Employee2 _employee;
    private readonly EmployeesHyerarchy2 _hierarchy;

    public EmployeeHierarchyDataView(Employee2 employee, EmployeesHyerarchy2 hierarchy)
    {
        _employee = employee;
        _hierarchy = hierarchy;

        IdEmployeeResponsible = employee.GetIdEmployeeResponsible(hierarchy);
    }

    /// <summary>
    /// Every employee by id, for responsibles and substitutes.
    /// </summary>
    public static Dictionary<long, Employee2> Employees { get; set; } = new();

    public long Id => _employee.Id;

    public long? IdEmployeeResponsible { get; set; }

    public string EmployeeName => _employee.GetLastFirstName();

    public string EmployeeNameWithId => $"{EmployeeName} [{Id}]";

    public bool IsSupervisor => _employee.GetIsSupervisor(_hierarchy);

    public bool IsDismissed => !_employee.IsCurrentlyActiveInDate(UtilDateTime.Today);

    /// <summary>
    /// True when some employee has this one as responsible in the hierarchy shown.
    /// </summary>
    public bool IsResponsible => Employees.Values.Any(o => o.GetIdEmployeeResponsible(_hierarchy) == Id);

    public string Role => IsResponsible
        ? (IsSupervisor ? AppStrings.Commons_Supervisor : AppStrings.Commons_Responsible)
        : string.Empty;

    public string SubstituteName
    {
        get
        {
            var idSubstitute = _employee.GetIdSubstituteWhenResponsible(_hierarchy);
            return idSubstitute != null && Employees.TryGetValue(idSubstitute.Value, out var substitute)
                ? substitute.GetLastFirstName()
                : string.Empty;
        }
    }

    /// <summary>
    /// Writes the row's responsible back to the employee.
    /// </summary>
    public void ApplyChanges()
    {
        _employee.SetIdEmployeeResponsible(_hierarchy, IdEmployeeResponsible);
    }

    public Employee2 GetSourceEmployee()
    {
        return _employee;
    }
}
