/*
 * Shows an employee as a grid row: the entity's values are copied in, id fields become text
 * through static lookup tables, the competence and task lists become comma-joined labels, and enum
 * fields go through GetEnumLabel. Several ids share one table: the four responsible and substitute
 * ids use EmployeeLabels, job and sub-job use JobsLabels, and the three time profiles use
 * TimeProfileLabels. Any id a table lacks is shown as its own number.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Companies;

/// <summary>
/// Grid row of an employee: the entity's own fields, copied from it.
/// </summary>
public class EmployeeDataView : Employee2
{
    public EmployeeDataView()
    {
    }

    public EmployeeDataView(Employee2 entity)
    {
        // The label properties read these inherited fields, so they give meaningful text only
        // after this copy or after the fields are set some other way.
        entity.CopyTo(this);
    }

    /// <summary>
    /// Fourteen static tables, one per referenced kind, shared by every row; an empty table makes
    /// each label fall back to the id as text.
    /// </summary>
    public static Dictionary<long, string> AccessProfilesLabels { get; set; } = new();

    public static Dictionary<long, string> ContractTypeLabels { get; set; } = new();

    public static Dictionary<long, string> CostCenterLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeeCategoryLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeeCompetenceLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeeLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeeLevelLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeeTaskLabels { get; set; } = new();

    public static Dictionary<long, string> JobsLabels { get; set; } = new();

    public static Dictionary<long, string> QualificationLabels { get; set; } = new();

    public static Dictionary<long, string> RecalculationProfilesLabels { get; set; } = new();

    public static Dictionary<long, string> ReclassificationSchemasLabels { get; set; } = new();

    public static Dictionary<long, string> TimeProfileLabels { get; set; } = new();

    public static Dictionary<long, string> TmcAccessProfilesLabels { get; set; } = new();

    /// <summary>
    /// Non-nullable ids are looked up as they are; an unlisted id such as 12 is shown as "12".
    /// </summary>
    [LabelFor(nameof(IdAccessProfile))]
    public string AccessProfileLabel => AccessProfilesLabels.GetValueOrDefault(IdAccessProfile, IdAccessProfile.ToString());

    /// <summary>
    /// A null TMC profile id looks up key 0; without a 0 entry the label is the empty text of a
    /// null nullable's ToString.
    /// </summary>
    [LabelFor(nameof(IdAccessProfileTmc))]
    public string AccessProfileTmcLabel => TmcAccessProfilesLabels.GetValueOrDefault(IdAccessProfileTmc ?? 0, IdAccessProfileTmc.ToString());

    [LabelFor(nameof(IdContractType))]
    public string ContractTypeLabel => ContractTypeLabels.GetValueOrDefault(IdContractType, IdContractType.ToString());

    [LabelFor(nameof(IdCostCenter))]
    public string CostCenterLabel => CostCenterLabels.GetValueOrDefault(IdCostCenter, IdCostCenter.ToString());

    [LabelFor(nameof(IdEmployeeCategory))]
    public string EmployeeCategoryLabel => EmployeeCategoryLabels.GetValueOrDefault(IdEmployeeCategory, IdEmployeeCategory.ToString());

    [LabelFor(nameof(IdEmployeeLevel))]
    public string EmployeeLevelLabel => EmployeeLevelLabels.GetValueOrDefault(IdEmployeeLevel, IdEmployeeLevel.ToString());

    /// <summary>
    /// Responsible, second responsible and both substitutes all read EmployeeLabels, so that one
    /// table must list every employee who can appear in any of the four.
    /// </summary>
    [LabelFor(nameof(IdEmployeeResponsible))]
    public string EmployeeResponsibleLabel => EmployeeLabels.GetValueOrDefault(IdEmployeeResponsible ?? 0, IdEmployeeResponsible.ToString());

    [LabelFor(nameof(IdEmployeeResponsible2))]
    public string EmployeeResponsible2Label => EmployeeLabels.GetValueOrDefault(IdEmployeeResponsible2 ?? 0, IdEmployeeResponsible2.ToString());

    [LabelFor(nameof(IdSubstituteWhenResponsible))]
    public string SubstituteWhenResponsibleLabel => EmployeeLabels.GetValueOrDefault(IdSubstituteWhenResponsible ?? 0, IdSubstituteWhenResponsible.ToString());

    [LabelFor(nameof(IdSubstituteWhenResponsible2))]
    public string SubstituteWhenResponsible2Label => EmployeeLabels.GetValueOrDefault(IdSubstituteWhenResponsible2 ?? 0, IdSubstituteWhenResponsible2.ToString());

    /// <summary>
    /// Default job and default sub-job share JobsLabels, which must therefore hold both kinds of
    /// ids.
    /// </summary>
    [LabelFor(nameof(IdDefaultJob))]
    public string DefaultJobLabel => JobsLabels.GetValueOrDefault(IdDefaultJob ?? 0, IdDefaultJob.ToString());

    [LabelFor(nameof(IdDefaultSubJob))]
    public string DefaultSubJobLabel => JobsLabels.GetValueOrDefault(IdDefaultSubJob ?? 0, IdDefaultSubJob.ToString());

    [LabelFor(nameof(IdQualification))]
    public string QualificationLabel => QualificationLabels.GetValueOrDefault(IdQualification, IdQualification.ToString());

    [LabelFor(nameof(IdRecalculationProfile))]
    public string RecalculationProfileLabel => RecalculationProfilesLabels.GetValueOrDefault(IdRecalculationProfile, IdRecalculationProfile.ToString());

    [LabelFor(nameof(IdReclassificationSchema))]
    public string ReclassificationSchemaLabel => ReclassificationSchemasLabels.GetValueOrDefault(IdReclassificationSchema, IdReclassificationSchema.ToString());

    /// <summary>
    /// The three time profile ids all resolve through TimeProfileLabels.
    /// </summary>
    [LabelFor(nameof(IdTimeProfile))]
    public string TimeProfileLabel => TimeProfileLabels.GetValueOrDefault(IdTimeProfile, IdTimeProfile.ToString());

    [LabelFor(nameof(IdTimeProfile2))]
    public string TimeProfile2Label => TimeProfileLabels.GetValueOrDefault(IdTimeProfile2, IdTimeProfile2.ToString());

    [LabelFor(nameof(IdTimeProfile3))]
    public string TimeProfile3Label => TimeProfileLabels.GetValueOrDefault(IdTimeProfile3, IdTimeProfile3.ToString());

    /// <summary>
    /// Each id from GetCompetences is mapped on its own and the results joined with ", ": ids 3 and
    /// 9 with only 3 listed as "A" give "A, 9"; no competences give an empty string.
    /// </summary>
    [LabelFor(nameof(Competences))]
    public string CompetencesLabel => string.Join(", ", GetCompetences().Select(o => EmployeeCompetenceLabels.GetValueOrDefault(o, o.ToString())));

    /// <summary>
    /// Tasks follow the same pattern through EmployeeTaskLabels.
    /// </summary>
    [LabelFor(nameof(Tasks))]
    public string TasksLabel => string.Join(", ", GetTasks().Select(o => EmployeeTaskLabels.GetValueOrDefault(o, o.ToString())));

    [LabelFor(nameof(ClockingsManagementType))]
    public string ClockingsManagementTypeLabel => ClockingsManagementType.GetEnumLabel();

    [LabelFor(nameof(MaritalStatus))]
    public string MaritalStatusLabel => MaritalStatus.GetEnumLabel();

    [LabelFor(nameof(Sex))]
    public string SexLabel => Sex.GetEnumLabel();
}
