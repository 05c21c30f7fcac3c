/*
 * Gives a form editable copies of the six due-date urgency day counts kept in a company HR
 * configuration. The constructor keeps the source configuration and reads each count from the
 * dictionary returned by GetDueDatesUrgencySettings. GetConfigurationUpdated writes the six
 * properties back into that same instance and returns it. Edits therefore reach the caller's
 * object only when that method is called.
 */
using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.Model.HR
{
    public class CompanyHRConfigurationModel
    {
        private readonly CompanyHRConfiguration _sourceConfiguration;

        public CompanyHRConfigurationModel(CompanyHRConfiguration sourceConfiguration)
        {
            _sourceConfiguration = sourceConfiguration;
            PopulateFromConfiguration(sourceConfiguration);
        }

        public int JudicialRecordExpiry { get; set; }
        public int ContractDaysBeforeExpiry { get; set; }
        public int CourseDaysBeforeExpiry { get; set; }
        public int ResidencePermitDaysBeforeExpiry { get; set; }
        public int HealthCheckDaysBeforeExpiry { get; set; }
        public int TrialPeriodDaysBeforeExpiry { get; set; }

        private void PopulateFromConfiguration(CompanyHRConfiguration config)
        {
            var dueDatesUrgencySettings = config.GetDueDatesUrgencySettings();
            // When a key is missing, TryGetValue leaves the out value at 0, so an absent setting
            // shows as 0 days instead of throwing. The same variable is reused for every key, and
            // each read overwrites it. ContractTerm feeds ContractDaysBeforeExpiry and
            // SanitaryCheck feeds HealthCheckDaysBeforeExpiry.
            dueDatesUrgencySettings.TryGetValue(DueDateTypeForSearch.JudicialRecordExpiry, out var daysTTT);
            JudicialRecordExpiry = daysTTT;
            dueDatesUrgencySettings.TryGetValue(DueDateTypeForSearch.ContractTerm, out daysTTT);
            ContractDaysBeforeExpiry = daysTTT;
            dueDatesUrgencySettings.TryGetValue(DueDateTypeForSearch.CourseValidityExpiry, out daysTTT);
            CourseDaysBeforeExpiry = daysTTT;
            dueDatesUrgencySettings.TryGetValue(DueDateTypeForSearch.ResidencePermitExpiry, out daysTTT);
            ResidencePermitDaysBeforeExpiry = daysTTT;
            dueDatesUrgencySettings.TryGetValue(DueDateTypeForSearch.SanitaryCheck, out daysTTT);
            HealthCheckDaysBeforeExpiry = daysTTT;
            dueDatesUrgencySettings.TryGetValue(DueDateTypeForSearch.TrialPeriodEnd, out daysTTT);
            TrialPeriodDaysBeforeExpiry = daysTTT;
        }

        /// <summary>
        /// The indexer adds a key that is absent and overwrites one that is present. Keys other
        /// than these six are left as they were. The whole dictionary is then handed back through
        /// SetDueDatesUrgencySettings.
        /// </summary>
        private void SaveToConfiguration(CompanyHRConfiguration config)
        {
            var dueDatesUrgencySettings = config.GetDueDatesUrgencySettings();
            dueDatesUrgencySettings[DueDateTypeForSearch.JudicialRecordExpiry] = JudicialRecordExpiry;
            dueDatesUrgencySettings[DueDateTypeForSearch.ContractTerm] = ContractDaysBeforeExpiry;
            dueDatesUrgencySettings[DueDateTypeForSearch.CourseValidityExpiry] = CourseDaysBeforeExpiry;
            dueDatesUrgencySettings[DueDateTypeForSearch.ResidencePermitExpiry] = ResidencePermitDaysBeforeExpiry;
            dueDatesUrgencySettings[DueDateTypeForSearch.SanitaryCheck] = HealthCheckDaysBeforeExpiry;
            dueDatesUrgencySettings[DueDateTypeForSearch.TrialPeriodEnd] = TrialPeriodDaysBeforeExpiry;
            config.SetDueDatesUrgencySettings(dueDatesUrgencySettings);
        }

        /// <summary>
        /// Mutates and returns the object given to the constructor rather than a new one; calling
        /// it twice writes the same values again.
        /// </summary>
        public CompanyHRConfiguration GetConfigurationUpdated()
        {
            SaveToConfiguration(_sourceConfiguration);
            return _sourceConfiguration;
        }
    }
}
