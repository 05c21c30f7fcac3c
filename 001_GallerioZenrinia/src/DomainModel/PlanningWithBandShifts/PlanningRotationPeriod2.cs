using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;

namespace Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts
{
    /// <summary>
    /// Periodo in un profilo di rotazioni nella pianificazione per turni di lavoro su fasce orarie.
    /// </summary>
    public class PlanningRotationPeriod2 : BaseEntity
    {
        public long IdDomain { get; set; }
        public long IdPlanningRotationProfile { get; set; }
        /// <summary>
        /// Priority orders the periods within a rotation profile.
        /// </summary>
        public int Priority { get; set; }
        public int Months { get; set; }
        public int Weeks { get; set; }
        public int Days { get; set; }
        public virtual ICollection<PlanningRotationBinding2> Bindings { get; set; }

        /// <summary>
        /// Restituisce il giorno di fine di un periodo nel profilo.
        /// </summary>
        /// <param name="fromDate">Il giorno di inizio del periodo.</param>
        public DateTime GetEndOfPeriod(DateTime fromDate)
        {
            // Example: from 1 March with Days=0, Weeks=1, Months=0, this gives 8 March, and the
            // method returns 7 March.
            DateTime data = fromDate.AddDays(this.Days + (this.Weeks * 7));
            // Adding months after the days matters when a month end is reached, because AddMonths
            // clamps to the last valid day.
            data = data.AddMonths(this.Months);
            return data.AddDays(-1);
        }
    }
}
