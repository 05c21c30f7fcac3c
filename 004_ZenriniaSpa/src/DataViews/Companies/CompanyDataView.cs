/*
 * Shows a company as a grid row: the constructor copies the entity's values into the view, and
 * each label property turns one field into display text, the group id through the static
 * CompaniesGroupLabels table and every enum setting through GetEnumLabel. Labels are computed on
 * every read, so a changed field or a replaced table shows at the next read.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Companies;

/// <summary>
/// Grid row of a company: the entity's own fields, copied from it.
/// </summary>
public class CompanyDataView : Company2
{
    /// <summary>
    /// Nothing is copied here; every inherited field keeps its default.
    /// </summary>
    public CompanyDataView()
    {
    }

    public CompanyDataView(Company2 entity)
    {
        // Fills the inherited fields from the entity; the view is itself a Company2, so it can
        // stand wherever one is expected.
        entity.CopyTo(this);
    }

    /// <summary>
    /// Shared by all CompanyDataView instances; assigning a new dictionary swaps the table for
    /// every row at once.
    /// </summary>
    public static Dictionary<long, string> CompaniesGroupLabels { get; set; } = new();

    /// <summary>
    /// IdCompaniesGroup is not nullable, so it is looked up directly: with id 7 and no entry for 7,
    /// the label is "7".
    /// </summary>
    [LabelFor(nameof(IdCompaniesGroup))]
    public string CompaniesGroupLabel => CompaniesGroupLabels.GetValueOrDefault(IdCompaniesGroup, IdCompaniesGroup.ToString());

    /// <summary>
    /// This and each enum label below come from GetEnumLabel on the current value and need no
    /// lookup table.
    /// </summary>
    [LabelFor(nameof(NotificationsFrequency))]
    public string NotificationsFrequencyLabel => NotificationsFrequency.GetEnumLabel();

    [LabelFor(nameof(ClockingsFileFormat))]
    public string ClockingsFileFormatLabel => ClockingsFileFormat.GetEnumLabel();

    [LabelFor(nameof(ClockingsFileFormat2))]
    public string ClockingsFileFormat2Label => ClockingsFileFormat2.GetEnumLabel();

    [LabelFor(nameof(ClockingRequestApprovalMode))]
    public string ClockingRequestApprovalModeLabel => ClockingRequestApprovalMode.GetEnumLabel();

    [LabelFor(nameof(OvertimeRequestApprovalMode))]
    public string OvertimeRequestApprovalModeLabel => OvertimeRequestApprovalMode.GetEnumLabel();

    [LabelFor(nameof(AbsenceProofRequestApprovalMode))]
    public string AbsenceProofRequestApprovalModeLabel => AbsenceProofRequestApprovalMode.GetEnumLabel();

    [LabelFor(nameof(FreeRequestApprovalMode))]
    public string FreeRequestApprovalModeLabel => FreeRequestApprovalMode.GetEnumLabel();

    [LabelFor(nameof(CancellationRequestApprovalMode))]
    public string CancellationRequestApprovalModeLabel => CancellationRequestApprovalMode.GetEnumLabel();

    [LabelFor(nameof(AvailabilityRequestApprovalMode))]
    public string AvailabilityRequestApprovalModeLabel => AvailabilityRequestApprovalMode.GetEnumLabel();

    [LabelFor(nameof(DefaultPayFileFormat))]
    public string DefaultPayFileFormatLabel => DefaultPayFileFormat.GetEnumLabel();

    [LabelFor(nameof(State))]
    public string StateLabel => State.GetEnumLabel();

    [LabelFor(nameof(UnauthorizedIpPortalSettings))]
    public string UnauthorizedIpPortalSettingsLabel => UnauthorizedIpPortalSettings.GetEnumLabel();

    [LabelFor(nameof(PortalAuthMode))]
    public string PortalAuthModeLabel => PortalAuthMode.GetEnumLabel();

    [LabelFor(nameof(OvertimeExceedingApprovalMode))]
    public string OvertimeExceedingApprovalModeLabel => OvertimeExceedingApprovalMode.GetEnumLabel();
}
