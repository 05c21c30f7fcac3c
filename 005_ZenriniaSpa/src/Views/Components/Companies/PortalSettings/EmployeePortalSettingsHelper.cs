/*
 * Wraps an EmployeePortalSetting2 bit-flag value so each portal feature can be read and written as
 * a separate bool. Each property getter tests its flag through IsSetted, and each setter turns its
 * flag on or off through Set. Both work on the single _settings field. Callers pass the starting
 * value to the constructor, toggle properties, then read the combined result back from Settings,
 * because edits change only the helper's field.
 */
using System.ComponentModel.DataAnnotations;
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Views.Components.Companies.PortalSettings;

public class EmployeePortalSettingsHelper
{
    /// <summary>
    /// Holds the flags being edited; Set reassigns it with bitwise operators, so changes reach the
    /// caller only through Settings.
    /// </summary>
    private EmployeePortalSetting2 _settings;

    public EmployeePortalSettingsHelper(EmployeePortalSetting2 settings)
    {
        _settings = settings;
    }

    public EmployeePortalSetting2 Settings => _settings;

    /// <summary>
    /// Every property below follows the same pattern: the getter asks whether its flag is on, and
    /// the setter adds or clears that flag without touching the others.
    /// </summary>
    public bool PortalDisableTimeSheet { get => IsSetted(EmployeePortalSetting2.PortalDisableTimeSheet); set => Set(EmployeePortalSetting2.PortalDisableTimeSheet, value); }
    public bool PortalDisableQueryTotalizers { get => IsSetted(EmployeePortalSetting2.PortalDisableQueryTotalizers); set => Set(EmployeePortalSetting2.PortalDisableQueryTotalizers, value); }
    public bool PortalDisableQueryRequests { get => IsSetted(EmployeePortalSetting2.PortalDisableQueryRequests); set => Set(EmployeePortalSetting2.PortalDisableQueryRequests, value); }
    public bool PortalDisableAbsenceProofRequests { get => IsSetted(EmployeePortalSetting2.PortalDisableAbsenceProofRequests); set => Set(EmployeePortalSetting2.PortalDisableAbsenceProofRequests, value); }
    public bool PortalDisableClockingsRequests { get => IsSetted(EmployeePortalSetting2.PortalDisableClockingsRequests); set => Set(EmployeePortalSetting2.PortalDisableClockingsRequests, value); }
    public bool PortalDisableAbsentsPresents { get => IsSetted(EmployeePortalSetting2.PortalDisableAbsentsPresents); set => Set(EmployeePortalSetting2.PortalDisableAbsentsPresents, value); }
    public bool PortalDisableAbsences { get => IsSetted(EmployeePortalSetting2.PortalDisableAbsences); set => Set(EmployeePortalSetting2.PortalDisableAbsences, value); }
    public bool PortalDisablePlanning { get => IsSetted(EmployeePortalSetting2.PortalDisablePlanning); set => Set(EmployeePortalSetting2.PortalDisablePlanning, value); }
    public bool PortalDisableFreeRequest { get => IsSetted(EmployeePortalSetting2.PortalDisableFreeRequest); set => Set(EmployeePortalSetting2.PortalDisableFreeRequest, value); }
    public bool PortalDisableAvailabilityRequest { get => IsSetted(EmployeePortalSetting2.PortalDisableAvailabilityRequest); set => Set(EmployeePortalSetting2.PortalDisableAvailabilityRequest, value); }
    public bool PortalDisableResultsTotals { get => IsSetted(EmployeePortalSetting2.PortalDisableResultsTotals); set => Set(EmployeePortalSetting2.PortalDisableResultsTotals, value); }
    public bool PortalDisableEditJobEntries { get => IsSetted(EmployeePortalSetting2.PortalDisableEditJobEntries); set => Set(EmployeePortalSetting2.PortalDisableEditJobEntries, value); }
    public bool PortalDisableEditExpenses { get => IsSetted(EmployeePortalSetting2.PortalDisableEditExpenses); set => Set(EmployeePortalSetting2.PortalDisableEditExpenses, value); }
    public bool PortalDisableQueryExpenses { get => IsSetted(EmployeePortalSetting2.PortalDisableQueryExpenses); set => Set(EmployeePortalSetting2.PortalDisableQueryExpenses, value); }
    public bool PortalDisableDocuments { get => IsSetted(EmployeePortalSetting2.PortalDisableDocuments); set => Set(EmployeePortalSetting2.PortalDisableDocuments, value); }
    public bool PortalDisableOvertimeRequests { get => IsSetted(EmployeePortalSetting2.PortalDisableOvertimeRequests); set => Set(EmployeePortalSetting2.PortalDisableOvertimeRequests, value); }
    public bool PortalDisableJobsTotals { get => IsSetted(EmployeePortalSetting2.PortalDisableJobsTotals); set => Set(EmployeePortalSetting2.PortalDisableJobsTotals, value); }
    public bool PortalDisableClocking { get => IsSetted(EmployeePortalSetting2.PortalDisableClocking); set => Set(EmployeePortalSetting2.PortalDisableClocking, value); }

    /// <summary>
    /// Returns true only when every bit of setting is present; if setting combined two bits and
    /// just one were set, the mask would differ from setting and the result would be false.
    /// </summary>
    private bool IsSetted(EmployeePortalSetting2 setting)
    {
        return (_settings & setting) == setting;
    }

    /// <summary>
    /// True ORs the bits in, false ANDs with their complement to clear them; repeating the same
    /// value twice leaves _settings unchanged.
    /// </summary>
    private void Set(EmployeePortalSetting2 setting, bool setted)
    {
        if (setted) _settings |= setting;
        else _settings &= ~setting;
    }
}
