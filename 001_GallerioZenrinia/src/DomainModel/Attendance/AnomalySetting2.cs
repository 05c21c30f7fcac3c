/*
 * Stores, for one company, the settings of one working-day anomaly type: a description and two
 * flags, one for blocking and one for visibility, with no logic of its own.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class AnomalySetting2 : BaseEntity
    {
        public AnomalySetting2()
        {
            Description = string.Empty;
        }

        public long IdCompany { get; set; }
        public virtual Company2 Company { get; set; }
        public WorkingDayAnomalyType2 AnomalyType { get; set; }
        public string Description { get; set; }
        public bool IsBlocking { get; set; }
        public bool IsVisible { get; set; }
    }
}
