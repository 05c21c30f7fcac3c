using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts
{
    /// <summary>
    /// Collegamento tra un impiegato e una rotazione nella pianificazione per turni di lavoro su fasce orarie.
    /// </summary>
    public class PlanningRotationBinding2 : BaseEntity
    {
        public long IdDomain { get; set; }
        public long IdEmployee { get; set; }
        public long IdPlanningRotationPeriod { get; set; }
        public virtual PlanningRotationPeriod2 PlanningRotationPeriod { get; set; }
        public long IdPlanningUnit { get; set; }
        public long? IdBandPlanningUnitPosition { get; set; }
    }
}
