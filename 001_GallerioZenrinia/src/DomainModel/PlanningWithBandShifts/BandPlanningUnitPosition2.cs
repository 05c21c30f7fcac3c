using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Model;
using System;

namespace Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts
{
    /// <summary>
    /// Posizione su una unità di planificazione che viene usata per la pianificazione delle fasce orarie.
    /// </summary>
    public class BandPlanningUnitPosition2 : BaseEntity
    {
        /// <summary>
        /// Unlike PlanningUnitPosition2, this position is the one used by band-based planning.
        /// </summary>
        public long IdDomain { get; set; }
        public long IdPlanningUnit { get; set; }
        public virtual PlanningUnit2 PlanningUnit { get; set; }
        public long IdPlanningPosition { get; set; }
        /// <summary>
        /// Indica l'ordine della posizione nella unità di pianificazione.
        /// </summary>
        public int Index { get; set; }
    }
}
