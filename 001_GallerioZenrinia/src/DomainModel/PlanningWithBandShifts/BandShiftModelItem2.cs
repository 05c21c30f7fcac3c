using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts
{
    /// <summary>
    /// Item di un modello di copertura con turni di lavoro basati su fasce orarie.
    /// </summary>
    public class BandShiftModelItem2 : BaseEntity
    {
        public long IdDomain { get; set; }
        public long IdBandShiftModel { get; set; }
        /// <summary>
        /// La posizione di pianificazione per cui è previsto il turno.
        /// </summary>
        public long IdBandPlanningUnitPosition { get; set; }
        /// <summary>
        /// Se valorizzato, indica l'impiegato specifico su cui è prevista la copertura.
        /// </summary>
        public long? IdEmployee { get; set; }
        /// <summary>
        /// Indica il turno di riferimento nella fascia oraria (unità fissa) ammessa su cui è previsto il turno di lavoro.
        /// </summary>
        public long IdShiftBand { get; set; }
        /// <summary>
        /// Il turno di lavoro nella fascia oraria (unità fissa) ammessa su cui è previsto il turno di lavoro.
        /// </summary>
        public virtual ShiftBand2 ShiftBand { get; set; }
        /// <summary>
        /// Indica il giorno della settimana per cui è valido il turno (0-6).
        /// </summary>
        public int WeekDay { get; set; }
        /// <summary>
        /// Indica se il turno è valido solo per i festivi.
        /// </summary>
        public bool RestrictToHolidays { get; set; }
        /// <summary>
        /// Indica se il turno è valido solo per il giorno prima dei festivi.
        /// </summary>
        public bool RestrictToBeforeHolidays { get; set; }
        /// <summary>
        /// Indica se il turno è valido solo per i giorni lavorativi.
        /// </summary>
        public bool RestrictToWorkingDays { get; set; }
    }
}
