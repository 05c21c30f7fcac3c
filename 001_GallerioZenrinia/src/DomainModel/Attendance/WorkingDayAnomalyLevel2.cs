namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Anomaly level, blocking or non-blocking
    /// </summary>
    public enum WorkingDayAnomalyLevel2
    {
        /// <summary>
        /// Non-blocking anomalies
        /// (Erroneous data included in the following day, Working time not bounded, Job clocking not even, 
        /// Job clocking not cadence with schedule, Input not followed by exit)
        /// </summary>
        NonBlocking = 0,
        /// <summary>
        /// Blocking day anomalies
        /// </summary>
        Blocking = 1,

        /// <summary>
        /// Informational day anomalies
        /// </summary>
        Informational = 2
    }

}
