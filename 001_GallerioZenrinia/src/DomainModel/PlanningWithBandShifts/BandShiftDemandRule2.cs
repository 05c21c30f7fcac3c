using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Model;
using Gallerio.Zenrinia.Util;

namespace Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts
{
    /// <summary>
    /// Regola che definisce la domanda di turni di lavoro giornalieri.
    /// </summary>
    public class BandShiftDemandRule2 : BaseEntity
    {
        public long IdDomain { get; set; }
        public long IdPlanningUnit { get; set; }
        public virtual PlanningUnit2 PlanningUnit { get; set; }
        /// <summary>
        /// Indica il tipo di regola; a seconda del tipo la regola viene applicata ad un tipo di giorno.
        /// </summary>
        public BandShiftDemandRuleType RuleType { get; set; }
        /// <summary>
        /// Indica la data da cui inizia la validità della regola.
        /// </summary>
        public DateTime FromDate { get; set; }
        /// <summary>
        /// Indica l'ultima data di validità della regola, o 'null' se la regola è senza scadenza.
        /// </summary>
        public DateTime? UntilDate { get; set; }
        /// <summary>
        /// Indica la priorità della regola, in base alla quale le regole vengono selezionate quando la data rientra nel 
        /// periodo di validità di due o più regole, e la regola di maggior priorità viene quindi applicata.
        /// </summary>
        public int Priority { get; set; }
        /// <summary>
        /// Gli item della regola.
        /// </summary>
        public virtual ICollection<BandShiftDemandRuleItem2> Items { get; set; }

        /// <summary>
        /// The description is the localized label of the rule type, so two rules of the same type
        /// read the same.
        /// </summary>
        public override string GetEntityDescription()
        {
            return UtilLocalization.GetEnumLabel(this.RuleType);
        }
    }
}
