using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Model;
using System;

namespace Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts
{
    /// <summary>
    /// Modello di turni di lavoro basato su fasce orarie, suddiviso per posizione di lavoro e per giornata settimanale.
    /// </summary>
    public class BandShiftModel2 : BaseEntity
    {
        public long IdDomain { get; set; }
        public long IdPlanningUnit { get; set; }
        public virtual PlanningUnit2 PlanningUnit { get; set; }
        /// <summary>
        /// Nome del modello di copertura.
        /// </summary>
        public string Name { get; set; } = String.Empty;

        /// <summary>
        /// The name is the entity description, so it should be distinct within a unit.
        /// </summary>
        public override string GetEntityDescription()
        {
            return Name;
        }
    }
}
