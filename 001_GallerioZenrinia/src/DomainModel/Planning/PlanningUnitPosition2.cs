/*
 * Links a planning position Id to a planning unit within a domain. It carries a PlanningUnit2
 * navigation property and an integer Index stored with the pair.
 */
using Gallerio.Zenrinia.Model;
using System;

namespace Gallerio.Zenrinia.DomainModel.Planning
{
    /// <summary>
    /// Posizione su una unità di planificazione.
    /// </summary>
    public class PlanningUnitPosition2 : BaseEntity
    {
        public long IdDomain { get; set; }
        public long IdPlanningUnit { get; set; }
        public virtual PlanningUnit2 PlanningUnit { get; set; }
        public long IdPlanningPosition { get; set; }
        public int Index { get; set; }
    }
}
