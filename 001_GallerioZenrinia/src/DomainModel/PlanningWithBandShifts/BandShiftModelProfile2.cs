using Gallerio.Zenrinia.Model;
using System;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts
{
    /// <summary>
    /// Profilo per la gestione della ripetizione ciclica dei modelli di copertura su fasce orarie.
    /// </summary>
    public class BandShiftModelProfile2 : BaseEntity
    {
        public BandShiftModelProfile2()
        {
            // StartDate defaults to today when the profile is created.
            this.StartDate = UtilDateTime.Today;
        }

        public long IdDomain { get; set; }
        public long IdPlanningUnit { get; set; }
        public virtual PlanningUnit2 PlanningUnit { get; set; }
        public DateTime StartDate { get; set; }
        public string Name { get; set; }

        public override string GetEntityDescription()
        {
            return Name;
        }
    }
}
