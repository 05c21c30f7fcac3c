using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Model;
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Jobs
{
    /// <summary>
    /// Rappresenta la configurazione della gestione delle commesse per una azienda.
    /// </summary>
    public class CompanyJobsConfiguration2 : BaseEntity
    {
        /// <summary>
        /// The voice id lists start as empty strings, so their getters return empty lists instead
        /// of failing to parse.
        /// </summary>
        public CompanyJobsConfiguration2()
        {
            this.IdAdditionalVoicesToShowAsOvertime = string.Empty;
            this.IdAdditionalVoicesToShowAsTime = string.Empty;
        }

        public long IdCompany { get; set; }
        public virtual Company2 Company { get; set; }
        /// <summary>
        /// Indica la modalità di arrotondamento delle timbrature prodotte dai JOB della commessa.
        /// </summary>
        public ClockingRoundingType2 JobsResultRoundingType { get; set; }
        /// <summary>
        /// Indica il minimo comune multipolo dell'intervallo di arrotondamento delle timbrature prodotte dai JOB della commessa.
        /// </summary>
        public int JobsResultRoundingInterval { get; set; }
        /// <summary>
        /// Indica la tolleranza nell'arrotondamento delle timbrature prodotte dai JOB della commessa.
        /// </summary>
        public int JobsResultRoundingTolerance { get; set; }
        /// <summary>
        /// Serialized sequence of voice ids, read back through GetIdAdditionalVoicesToShowAsTime.
        /// </summary>
        public string IdAdditionalVoicesToShowAsTime { get; set; }
        public string IdAdditionalVoicesToShowAsOvertime { get; set; }
        /// <summary>
        /// Indica la modalità di approvazione delle commesse; se NULL, non prevede approvazione delle commesse.
        /// </summary>
        public EmployeesHyerarchy2 ApprovalHyerarchy { get; set; }
        /// <summary>
        /// Indica come calcolare le commesse a partire dalle timbrature se non sono presenti delle attività che diano già indicazione delle commesse stesse.
        /// </summary>
        public JobComputationMode JobComputationMode { get; set; }
        /// <summary>
        /// Indica quale modalità di calcolo delle commesse utilizzare in presenza di omessa timbratura.
        /// </summary>
        public JobClockingComputationMode JobClockingComputationMode { get; set; }
        /// <summary>
        /// Contiene la configurazione del nome della commessa. Contiene valori "codificati".
        /// </summary>
        public string JobNamingConfiguration { get; set; }

        /// <summary>
        /// Restituisce la configurazione dei codici voce come ID.
        /// </summary>
        public List<long> GetIdAdditionalVoicesToShowAsOvertime()
        {
            // A blank value means no voices are configured, and the getter returns an empty list.
            if (string.IsNullOrWhiteSpace(this.IdAdditionalVoicesToShowAsOvertime))
            {
                return new List<long>();
            }
            // Each element must parse as a long.
            return UtilSimpleSerializer.ValuesFromSequence2(this.IdAdditionalVoicesToShowAsOvertime, UtilSimpleSerializer.LONG_VALUE_PARSER).ToList();
        }

        /// <summary>
        /// Restituisce la configurazione dei codici voce come Id.
        /// </summary>
        public List<long> GetIdAdditionalVoicesToShowAsTime()
        {
            if (string.IsNullOrWhiteSpace(this.IdAdditionalVoicesToShowAsTime))
            {
                return new List<long>();
            }
            return UtilSimpleSerializer.ValuesFromSequence2(this.IdAdditionalVoicesToShowAsTime, UtilSimpleSerializer.LONG_VALUE_PARSER).ToList();
        }

        /// <summary>
        /// Restituisce la configurazione dei nomi delle commesse.
        /// </summary>
        public List<JobNamingComponent> GetJobNamingConfiguration()
        {
            // Each stored integer is cast to JobNamingComponent without checking that the value is
            // defined.
            return UtilSimpleSerializer.ValuesFromSequence2(this.JobNamingConfiguration, (string s) => (JobNamingComponent)int.Parse(s)).ToList();
        }

        /// <summary>
        /// Imposta la configurazione del nome della commessa. Contiene valori "codificati".
        /// </summary>
        /// <param name="jobNamingComponents">La configurazione.</param>
        public void SetJobNamingConfiguration(IEnumerable<JobNamingComponent> jobNamingComponents)
        {
            // jobNamingComponents must not be null, because Any() is called on it.
            if (!jobNamingComponents.Any())
            {
                this.JobNamingConfiguration = null;
                return;
            }
            this.JobNamingConfiguration = UtilSimpleSerializer.ValuesToSequence2<int>(jobNamingComponents.Select(o => (int)o));
        }

        public override string ToString()
        {
            // Prints only the id, in brackets.
            return "[" + Id.ToString() + "] ";
        }

    }
}
