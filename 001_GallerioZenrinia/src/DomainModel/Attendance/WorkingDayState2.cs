namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Date status from the last calculation done.
    /// </summary>
    public enum WorkingDayState2
    {
        /// <summary>
        /// Jornadas de trabajo pendientes de cálculo
        /// </summary>
        ToBeComputed = 0,
        /// <summary>
        /// Jornadas de trabajo de las que se dispone resultado del último cálculo
        /// </summary>
        Computed = 1,
        /// <summary>
        /// Calculated day anomaly is not blocking
        /// </summary>
        Anomalous = 2,
        /// <summary>
        /// Calculated day anomaly blocking
        /// </summary>
        Signals = 3,
        /// <summary>
        /// Manual working day, for which there remains only the literals and not the base voices
        /// </summary>
        Manual = 4,
        /// <summary>
        /// Rejected working day; its unauthorized overtime is not flagged in the timesheet. The gRPC
        /// WorkingDayState has no number for it and carries it as this value.
        /// </summary>
        Rejected = 5
    }
}
