using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Planning
{
    /// <summary>
    /// Modello di turno di lavoro.
    /// </summary>
    public class ShiftModel2 : BaseEntity
    {
        public long IdDomain { get; set; }
        public long IdPlanningUnit { get; set; }
        /// <summary>
        /// La unità di planificazione alla quale appartiene il turno.
        /// </summary>
        public virtual PlanningUnit2 PlanningUnit { get; set; }
        /// <summary>
        /// Nome del turno.
        /// </summary>
        public string Name { get; set; }
    }
}
