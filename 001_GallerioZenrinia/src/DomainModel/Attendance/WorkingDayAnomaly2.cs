/*
 * Records one anomaly of a working day with its type, level and free-text data; IdWorkingDay ties
 * it back to WorkingDay2's Anomalies.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class WorkingDayAnomaly2 : BaseEntity
    {
        #region Constructors and parameters

        public WorkingDayAnomaly2()
        {
        }
        #endregion Constructors and parameters

        #region Properties

        public long IdWorkingDay { get; set; }
        public virtual WorkingDay2 WorkingDay { get; set; }

        public WorkingDayAnomalyType2 AnomalyType { get; set; }
        public WorkingDayAnomalyLevel2 AnomalyLevel { get; set; }
        public string AnomalyData { get; set; }

        #endregion
    }
}
