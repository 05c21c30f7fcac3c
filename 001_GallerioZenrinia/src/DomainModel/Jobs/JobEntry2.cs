using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;

namespace Gallerio.Zenrinia.DomainModel.Jobs
{
    /// <summary>
    /// Rappresenta la ripartizione di minuti di un impiegato su di una commessa.
    /// </summary>
    public class JobEntry2 : BaseEntity
    {
        /// <summary>
        /// Notes starts as an empty string.
        /// </summary>
        public JobEntry2()
        {
            Notes = string.Empty;
        }

        public long IdEmployee { get; set; }
        public virtual Employee2 Employee { get; set; }
        public long IdJob { get; set; }
        public virtual Job2 Job { get; set; }
        /// <summary>
        /// Unlike the other navigation properties this one is not virtual and is not initialized,
        /// so it may be null.
        /// </summary>
        public ICollection<JobEntryApprovalStep2> ApprovalSteps { get; set; }
        /// <summary>
        /// La data cui fanno capo i minuti di ripartizione.
        /// </summary>
        public DateTime EntryDate { get; set; }
        /// <summary>
        /// I minuti sulla commessa.
        /// </summary>
        public int Minutes { get; set; }
        /// <summary>
        /// I minuti di straordinario sulla commessa.
        /// </summary>
        public int OvertimeMinutes { get; set; }
        /// <summary>
        /// Eventuali note.
        /// </summary>
        public string Notes { get; set; }
        /// <summary>
        /// Indica se il record è stato generato da processo per una commessa computata automaticamente dai JOB.
        /// </summary>
        public bool Generated { get; set; }
        /// <summary>
        /// Il costo all'orario per minuti del ComboTotal dell'impiegato alla data.
        /// </summary>
        public decimal HourlyCost { get; set; }
        /// <summary>
        /// Il costo totale per i minuti della riga.
        /// </summary>
        public decimal TotalCost { get; set; }

        public override string ToString()
        {
            return "[" + Id.ToString() + "] " + Minutes.ToString();
        }

        /// <summary>
        /// Calcola e imposta la proprietà TotalCost della riga in base al costo all'orario e ai minuti.
        /// </summary>
        /// <param name="hourlyCost">Il costo all'orario da applicare.</param>
        public void UpdateCostValues(decimal hourlyCost)
        {
            this.HourlyCost = hourlyCost;
            this.TotalCost = ComputeTotalCost(hourlyCost, this.Minutes, this.OvertimeMinutes);
        }

        /// <summary>
        /// Calcola il costo totale in base al costo all'orario e ai minuti.
        /// </summary>
        /// <param name="hourlyCost">Il costo all'orario da applicare.</param>
        /// <param name="minutes">Il numero di minuti ordinari.</param>
        /// <param name="overtimeMinutes">Il numero di minuti di straordinario.</param>
        public static decimal ComputeTotalCost(decimal hourlyCost, int minutes, int overtimeMinutes)
        {
            // Both kinds of minutes are added together before the cost is worked out.
            TimeSpan tempoTotaleComputato = TimeSpan.FromMinutes(minutes + overtimeMinutes);
            // Whole hours are charged at the full rate and the leftover minutes at hourlyCost/60
            // each. Example: 60 + 30 minutes at 20 gives 1*20 + 30*(20/60) = 30.
            decimal costoOreIntere = (tempoTotaleComputato.Hours) * hourlyCost;
            decimal costoMinutiOra = (tempoTotaleComputato.Minutes) * (hourlyCost / 60);
            decimal costoTotale = costoOreIntere + costoMinutiOra;
            return costoTotale;
        }
    }
}
