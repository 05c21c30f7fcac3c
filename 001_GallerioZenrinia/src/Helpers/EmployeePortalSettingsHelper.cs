/*
 * Wraps a bitwise combination of EmployeePortalSetting2 flags and exposes each flag as a boolean
 * property. Every getter tests the shared _settings field through IsSetted. Every setter goes
 * through Set, which adds or clears the bits and then raises SettingsUpdated with the new
 * combination. ApplyPortalSettings merges further flags in with OR, so a flag once present can
 * only be removed through a property setter. Callers read the merged value back from Settings.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Gallerio.Zenrinia.Helpers
{
    /// <summary>
    /// Helper that manages employee portal settings.
    /// </summary>
    public class EmployeePortalSettingsHelper
    {
        /// <summary>
        /// Holds the current combination; every property reads and writes it, and it is the value
        /// passed to SettingsUpdated handlers.
        /// </summary>
        private EmployeePortalSetting2 _settings;

        /// <summary>
        /// Raised after every property assignment, including ones that leave the value unchanged;
        /// ApplyPortalSettings does not raise it.
        /// </summary>
        public event EventHandler<EmployeePortalSetting2>? SettingsUpdated;
        

        /// <summary>
        /// Leaves _settings at its type's default value until a setter or ApplyPortalSettings
        /// changes it.
        /// </summary>
        public EmployeePortalSettingsHelper()
        {

        }

        /// <summary>
        /// Starts from the given combination; no event is raised for it.
        /// </summary>
        public EmployeePortalSettingsHelper(EmployeePortalSetting2 settings)
        {
            _settings = settings;
        }

        public EmployeePortalSetting2 Settings { get { return _settings; } }

        // Config: Employee portal
        public bool PortalDisableTimesheet
        {
            // Each property below follows the same pattern: the getter is true only when all bits
            // of its flag are present, and the setter turns those bits on for true and off for
            // false.
            get { return IsSetted(EmployeePortalSetting2.PortalDisableTimeSheet); }
            set { Set(EmployeePortalSetting2.PortalDisableTimeSheet, value); }
        }
        public bool PortalDisableQueryTotalizers
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisableQueryTotalizers); }
            set { Set(EmployeePortalSetting2.PortalDisableQueryTotalizers, value); }
        }
        public bool PortalDisableQueryRequests
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisableQueryRequests); }
            set { Set(EmployeePortalSetting2.PortalDisableQueryRequests, value); }
        }
        public bool PortalDisableAbsenceProofRequests
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisableAbsenceProofRequests); }
            set { Set(EmployeePortalSetting2.PortalDisableAbsenceProofRequests, value); }
        }
        public bool PortalDisableClockingsRequests
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisableClockingsRequests); }
            set { Set(EmployeePortalSetting2.PortalDisableClockingsRequests, value); }
        }
        public bool PortalDisableAbsentsPresents
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisableAbsentsPresents); }
            set { Set(EmployeePortalSetting2.PortalDisableAbsentsPresents, value); }
        }
        public bool PortalDisableAbsences
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisableAbsences); }
            set { Set(EmployeePortalSetting2.PortalDisableAbsences, value); }
        }
        public bool PortalDisablePlanning
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisablePlanning); }
            set { Set(EmployeePortalSetting2.PortalDisablePlanning, value); }
        }
        public bool PortalDisableFreeRequest
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisableFreeRequest); }
            set { Set(EmployeePortalSetting2.PortalDisableFreeRequest, value); }
        }
        public bool PortalDisableAvailabilityRequest
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisableAvailabilityRequest); }
            set { Set(EmployeePortalSetting2.PortalDisableAvailabilityRequest, value); }
        }
        public bool PortalDisableResultsTotals
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisableResultsTotals); }
            set { Set(EmployeePortalSetting2.PortalDisableResultsTotals, value); }
        }
        public bool PortalDisableEditJobEntries
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisableEditJobEntries); }
            set { Set(EmployeePortalSetting2.PortalDisableEditJobEntries, value); }
        }
        public bool PortalDisableEditExpenses
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisableEditExpenses); }
            set { Set(EmployeePortalSetting2.PortalDisableEditExpenses, value); }
        }
        public bool PortalDisableQueryExpenses
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisableQueryExpenses); }
            set { Set(EmployeePortalSetting2.PortalDisableQueryExpenses, value); }
        }
        public bool PortalDisableDocuments
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisableDocuments); }
            set { Set(EmployeePortalSetting2.PortalDisableDocuments, value); }
        }
        public bool PortalDisableOvertimeRequests
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisableOvertimeRequests); }
            set { Set(EmployeePortalSetting2.PortalDisableOvertimeRequests, value); }
        }
        public bool PortalDisableJobsTotals
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisableJobsTotals); }
            set { Set(EmployeePortalSetting2.PortalDisableJobsTotals, value); }
        }
        public bool PortalDisableClocking
        {
            get { return IsSetted(EmployeePortalSetting2.PortalDisableClocking); }
            set { Set(EmployeePortalSetting2.PortalDisableClocking, value); }
        }

        /// <summary>
        /// Applies settings in a license-restrictive way. i.e. if settings is setted in any company, it will be aplied in the results
        /// </summary>
        /// <param name="settingsToAdd">Settings to apply</param>
        public void ApplyPortalSettings(EmployeePortalSetting2 settingsToAdd)
        {
            // OR keeps every flag already present and adds the new ones. With
            // PortalDisableClocking already set, applying PortalDisablePlanning leaves both set.
            // Repeated calls across several companies therefore yield a flag whenever any of them
            // had it.
            _settings |= settingsToAdd;
        }

        #region Private methods
        private bool IsSetted(EmployeePortalSetting2 setting)
        {
            // Requires all bits of the tested value, so a value made of several bits reads true
            // only when every one of them is set.
            return ((_settings & setting) == setting);
        }

        private void Set(EmployeePortalSetting2 setting, bool setted)
        {
            // Clearing uses AND with the complement, which removes exactly the bits of setting and
            // leaves the others untouched.
            if (setted)
                _settings = _settings | setting;
            else
                _settings = _settings & ~setting;

            // Fires after the write so handlers see the updated combination; with no subscribers,
            // the null-conditional call does nothing.
            SettingsUpdated?.Invoke(this, _settings);
        }
        #endregion
    }

}
