using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row (and card) of one totalizer assigned to an employee: its values as of the last
/// computation, what is left of them, and what the planned future consumption leaves.
/// Totalizers counted in hours hold minutes, which are shown in the chosen time format.
/// </summary>
public class TotalizerResultDataView
{
    public TotalizerResultDataView(AssignedTotalizer2 assignedTotalizer, TotalizerDefinition2 totalizerDefinition,
        decimal futureValue, TimeFormat timeFormat, Employee2? employee = null)
    {
        SourceTotalizerDefinition = totalizerDefinition;

        Id = assignedTotalizer.Id;
        IdEmployee = assignedTotalizer.IdEmployee;
        IdTotalizerDefinition = assignedTotalizer.IdTotalizerDefinition;
        BeginDate = assignedTotalizer.BeginDate;
        IdEmployeeCategory = employee?.IdEmployeeCategory ?? 0;
        IdEmployeeLevel = employee?.IdEmployeeLevel ?? 0;
        Tags = employee?.Tags ?? string.Empty;
        ComputedDate = UtilDateTime.IsZeroDate(assignedTotalizer.ComputedDate) ? null : assignedTotalizer.ComputedDate;

        var asTime = totalizerDefinition.UnitType == VoiceUnitType2.AsHours;
        decimal Show(decimal value) => asTime ? MinutesFormat.Format(value, timeFormat) : value;

        InitialValue = Show(assignedTotalizer.InitialValue);
        ComputedValue = Show(assignedTotalizer.ComputedValue);
        AccruedValue = Show(assignedTotalizer.AccruedValue);
        ReportedValue = Show(assignedTotalizer.ReportedValue);
        // Remainders: of the period's due value, of it plus what the previous period left, and of
        // what has accrued so far plus what the previous period left.
        RemainingValue = Show(assignedTotalizer.InitialValue - assignedTotalizer.ComputedValue);
        RemainingTotal = Show(assignedTotalizer.InitialValue + assignedTotalizer.ReportedValue - assignedTotalizer.ComputedValue);
        RemainingOnComputed = Show(assignedTotalizer.AccruedValue + assignedTotalizer.ReportedValue - assignedTotalizer.ComputedValue);
        // The future value is what the planned times will still consume.
        Expected = Show(futureValue);
        ExpectedRemaining = Show(assignedTotalizer.InitialValue + assignedTotalizer.ReportedValue - assignedTotalizer.ComputedValue - futureValue);
    }

    public static Dictionary<long, string> TotalizerDefinitionsLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeeLevelLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeeCategoriesLabels { get; set; } = new();

    public TotalizerDefinition2 SourceTotalizerDefinition { get; }

    [LabelFor(nameof(IdTotalizerDefinition))]
    public string TotalizerDefinitionLabel =>
        TotalizerDefinitionsLabels.TryGetValue(IdTotalizerDefinition, out var label) ? label : SourceTotalizerDefinition.Description;

    [LabelFor(nameof(IdEmployee))]
    public string EmployeeLabel => EmployeesLabels.TryGetValue(IdEmployee, out var label) ? label : string.Empty;

    public long Id { get; }

    public long IdEmployee { get; }

    public long IdTotalizerDefinition { get; }

    public long IdEmployeeCategory { get; }

    public long IdEmployeeLevel { get; }

    public string Tags { get; }

    public DateTime BeginDate { get; }

    public DateTime? ComputedDate { get; }

    public decimal InitialValue { get; }

    public decimal ComputedValue { get; }

    public decimal AccruedValue { get; }

    public decimal ReportedValue { get; }

    public decimal RemainingValue { get; }

    public decimal RemainingTotal { get; }

    public decimal RemainingOnComputed { get; }

    public decimal Expected { get; }

    public decimal ExpectedRemaining { get; }

    [LabelFor(nameof(IdEmployeeCategory))]
    public string EmployeeCategoryLabel => EmployeeCategoriesLabels.GetValueOrDefault(IdEmployeeCategory, IdEmployeeCategory.ToString());

    [LabelFor(nameof(IdEmployeeLevel))]
    public string EmployeeLevelLabel => EmployeeLevelLabels.GetValueOrDefault(IdEmployeeLevel, IdEmployeeLevel.ToString());
}
