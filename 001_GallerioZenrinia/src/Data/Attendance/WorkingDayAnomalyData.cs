using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Gallerio.Zenrinia.Data.Attendance
{
    /// <summary>
    /// One row per anomaly found for an employee on a given date.
    /// </summary>
    public class WorkingDayAnomalyData
    {
        public long Id { get; set; }
        public long IdEmployee { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Enum value defining what kind of anomaly has been generated during working day analysis.
        /// When computing working day attendances, if the employee works a single day, only a single anomaly 
        /// will be generated in the working day from which we take the type.
        /// <para />
        /// In custom calculations, if we compute a range of days it is possible to find multiple
        /// anomalies in the same working day. The calculation type field in custom calculations,
        /// after issuing the warning, still contains the first (and possibly only) anomaly.
        /// <para />
        /// At the moment it is not possible to compute intervals in custom calculations.
        /// </summary>
        public WorkingDayAnomalyType2 AnomalyType { get; set; }
        /// <summary>
        /// Enum value defining if the anomaly level. Blocking or Non-Blocking.
        /// </summary>
        public WorkingDayAnomalyLevel2 AnomalyLevel { get; set; }
        /// <summary>
        /// Working day state from the last calculation, stored next to the anomaly.
        /// </summary>
        public WorkingDayState2 DayState { get; set; }
    }
}
