/*
 * Wraps an Employee2 being edited so a dialog can bind to it, with lookup lists, nullable views of
 * the entity's dates and selections kept apart from the entity. The constructor snapshots the
 * dismissal date and copies competence ids, task ids and portal settings into the model. Edits to
 * those copies reach the entity only when ApplyChangesToEmployee runs, while the date and
 * default-job setters write straight to Employee. Age, seniority and masked-password labels are
 * recomputed from the entity on each read.
 */
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Helpers;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Companies.Employees;

public class EmployeeEditDialogModel {
    #region lists

    public IEnumerable<ValueLabelItem> EmployeeClockingTerminals { get; set; } = Enumerable.Empty<ValueLabelItem>();
    public IEnumerable<LongValueLabel> AssignableJobs { get; set; } = Enumerable.Empty<LongValueLabel>();
    /// <summary>
    /// Sub-job lists keyed by parent job id; AssignableSubJobs reads from it using the employee's
    /// current default job.
    /// </summary>
    public Dictionary<long, IEnumerable<LongValueLabel>> AssignableSubJobsByIdParent { get; set; } = new();
    public List<long> IdSelectedCompetences { get; set; } = new();
    public List<long> IdSelectedTasks { get; set; } = new();
    /// <summary>
    /// The three enum label lists are get-only and built once per model instance from the
    /// localization helper, unlike the settable lists that callers fill in.
    /// </summary>
    public IEnumerable<TypedValueLabelItem<EmployeeClockingsManagementType2>> ClockingsManagementTypes { get; } = UtilAppLocalization.GetEnumTranslationLabels<EmployeeClockingsManagementType2>();
    public IEnumerable<TypedValueLabelItem<SexDefinition>> SexDefinitions { get; } = UtilAppLocalization.GetEnumTranslationLabels<SexDefinition>();
    public IEnumerable<TypedValueLabelItem<MaritalStatus2>> MaritalStatus { get; } = UtilAppLocalization.GetEnumTranslationLabels<MaritalStatus2>();
    public IEnumerable<LongValueLabel> AccessProfiles { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> TmcAccessProfiles { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> Qualifications { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> EmployeeTasks { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> EmployeeCompetences { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> EmployeeLevels { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> ContractTypes { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> CostCenters { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> RecalculationProfiles { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> ReclassificationSchemas { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> TimeProfiles { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> LinkableEmployees { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IDictionary<string, string> Countries { get; set; } = new Dictionary<string, string>();

    #endregion

    public EmployeeEditDialogModel(Employee2 employee) {
        Employee = employee;
        DismissalDateBeforeEdit = employee.DismissalDate;
        PortalSettings = new(employee.PortalSettings);
        IdSelectedCompetences = employee.GetCompetences().ToList();
        IdSelectedTasks = employee.GetTasks().ToList();
    }

    public Employee2 Employee { get; init; }
    /// <summary>
    /// Shows twelve asterisks whenever any password is set, whatever its real length, so the stored
    /// value is not displayed; a null or whitespace password gives an empty string.
    /// </summary>
    public string FakePortalPassword => string.IsNullOrWhiteSpace(Employee.PortalPassword) ? string.Empty : new string('*', 12);
    public EmployeePortalSettingsHelper PortalSettings { get; }
    public bool IsNewEntity => this.Employee.Id == 0;
    public bool HasJobModule { get; set; }
    /// <summary>
    /// Holds the dismissal date as loaded; edits through DismissalDateManaged change only
    /// Employee.DismissalDate, so the two can be compared later.
    /// </summary>
    public DateTime DismissalDateBeforeEdit { get; set; }

    public IEnumerable<LongValueLabel> AssignableSubJobs {
        get {
            // A null default job is looked up as key 0; for example, IdDefaultJob 7 returns the
            // list stored under 7, and a missing key gives an empty list.
            if (AssignableSubJobsByIdParent.TryGetValue(Employee.IdDefaultJob ?? 0, out var subJobs)) return subJobs;
            return Enumerable.Empty<LongValueLabel>();
        }
    }

    public long? IdDefaultJobManaged {
        get => Employee.IdDefaultJob;
        set {
            // Clears the default sub-job only on a real change, because sub-jobs are listed per
            // parent job; assigning the same job again keeps the chosen sub-job.
            if (Employee.IdDefaultJob != value) {
                Employee.IdDefaultJob = value;
                Employee.IdDefaultSubJob = null;
            }
        }
    }

    // Date Model Management
    public DateTime? BeginTurnationDateManaged {
        // Each *Managed date property pairs DataModelHelper's nullable and non-nullable
        // conversions, so a picker binds a DateTime? while the entity field keeps its own type;
        // the conversion rules live in that helper.
        get => DataModelHelper.GetDateAsNullable(Employee.BeginTurnationDate);
        set => Employee.BeginTurnationDate = DataModelHelper.GetDateAsNotNullable(value);
    }

    public DateTime? BirthDateManaged {
        get => DataModelHelper.GetDateAsNullable(Employee.BirthDate);
        set => Employee.BirthDate = DataModelHelper.GetDateAsNotNullable(value);
    }

    public DateTime? DismissalDateManaged {
        get => DataModelHelper.GetDateAsNullable(Employee.DismissalDate);
        set => Employee.DismissalDate = DataModelHelper.GetDateAsNotNullable(value);
    }

    public DateTime? HiringDateManaged {
        get => DataModelHelper.GetDateAsNullable(Employee.HiringDate);
        set => Employee.HiringDate = DataModelHelper.GetDateAsNotNullable(value);
    }

    public string SeniorityYearsLabel {
        get {
            var seniorityYears = Employee.GetSeniorityFullYears();
            // Zero or fewer full years shows as a dash, e.g. 0 gives "<label>: -" and 3 gives
            // "<label>: 3".
            var stringValue = seniorityYears > 0 ? seniorityYears.ToString() : "-";
            return $"{DataStrings.Employees_SeniorityYears}: {stringValue}";
        }
    }

    public DateTime? TimeProfileValidFromManaged {
        get => DataModelHelper.GetDateAsNullable(Employee.TimeProfileValidFrom);
        set => Employee.TimeProfileValidFrom = DataModelHelper.GetDateAsNotNullable(value);
    }

    public DateTime? TimeProfile2ValidFromManaged {
        get => DataModelHelper.GetDateAsNullable(Employee.TimeProfile2ValidFrom);
        set => Employee.TimeProfile2ValidFrom = DataModelHelper.GetDateAsNotNullable(value);
    }

    public DateTime? TimeProfile3ValidFromManaged {
        get => DataModelHelper.GetDateAsNullable(Employee.TimeProfile3ValidFrom);
        set => Employee.TimeProfile3ValidFrom = DataModelHelper.GetDateAsNotNullable(value);
    }

    public string AgeManaged {
        get {
            int? age = Employee.GetAgeYears();
            // A null age renders as " - " with surrounding spaces, unlike the bare dash in the
            // seniority label.
            return age is null ? " - " : age.Value.ToString();
        }
    }

    /// <summary>
    /// Copies the portal settings and the selected competence and task ids back onto Employee;
    /// until this runs, those edits exist only in the model.
    /// </summary>
    public void ApplyChangesToEmployee() {
        Employee.PortalSettings = PortalSettings.Settings;
        Employee.SetIdCompetences(IdSelectedCompetences);
        Employee.SetIdTasks(IdSelectedTasks);
    }
}
