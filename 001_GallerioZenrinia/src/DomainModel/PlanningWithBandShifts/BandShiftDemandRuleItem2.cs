using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts
{
    /// <summary>
    /// Item di una regola che definisce la domanda di turni di lavoro giornalieri.
    /// </summary>
    public class BandShiftDemandRuleItem2 : BaseEntity
    {
        public long IdDomain { get; set; }
        public long IdBandShiftDemandRule { get; set; }
        public virtual BandShiftDemandRule2 Rule { get; set; }
        /// <summary>
        /// Il turno di lavoro su cui l'item esprime la domanda.
        /// </summary>
        public long IdShiftBand { get; set; }
        /// <summary>
        /// Il numero di turni di lavoro previsto dall'item.
        /// </summary>
        public int Quantity { get; set; }
        /// <summary>
        /// Indica la flessibilità della data-ora di inizio del turno di lavoro.
        /// </summary>
        public int FlexibilityStartMinutes { get; set; }
        /// <summary>
        /// Indica la flessibilità della data-ora di fine del turno di lavoro.
        /// </summary>
        public int FlexibilityEndMinutes { get; set; }
        /// <summary>
        /// Indica il verso della flessibilità della data-ora di inizio del turno di lavoro.
        /// </summary>
        public RuleFlexibilitySign FlexibilityStartSign { get; set; }
        /// <summary>
        /// Indica il verso della flessibilità della data-ora di fine del turno di lavoro.
        /// </summary>
        public RuleFlexibilitySign FlexibilityEndSign { get; set; }
    }
}
