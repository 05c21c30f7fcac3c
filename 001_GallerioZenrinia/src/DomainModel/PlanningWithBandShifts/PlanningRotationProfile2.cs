using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts
{
    /// <summary>
    /// Configurazione dei periodi di rotazione degli impiegati nella pianificazione di turni di lavoro su fasce orarie.
    /// </summary>
    public class PlanningRotationProfile2 : BaseEntity
    {
        public long IdDomain { get; set; }
        public long IdCompany { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Defaults to today when the profile is created.
        /// </summary>
        public DateTime StartDate { get; set; } = UtilDateTime.Today;

        public override string GetEntityDescription()
        {
            return Name;
        }
    }
}
