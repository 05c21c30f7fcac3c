using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts
{
    /// <summary>
    /// Item di un profilo per la ciclicità dei modelli di copertura su fasce orarie.
    /// </summary>
    public class BandShiftModelProfileItem2 : BaseEntity
    {
        public long IdBandShiftModelProfile { get; set; }
        public long IdBandShiftModel { get; set; }
        /// <summary>
        /// Indica l'ordine nella sequenza ciclica del profilo.
        /// </summary>
        public int ItemIndex { get; set; }
    }
}
