namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Anomalies that may occur in the jornadas de trabajo
    /// </summary>
    public enum WorkingDayAnomalyType2
    {
        /// <summary>
        /// Value 0 means no anomaly and is the default for an unset type.
        /// </summary>
        None = 0,
        /// <summary>
        /// Lack of clocking for the worker's working day
        /// </summary>
        NoClockingsInDay = 1,
        /// <summary>
        /// The system cannot select timetable due to missing clocking.
        /// </summary>
        CanNotSelectTimetable = 2,
        /// <summary>
        /// Uneven type clocking
        /// </summary>
        EvenClockings = 3,
        /// <summary>
        /// Departure before entry after clock rounding
        /// </summary>
        WrongClockingsOrderAfterRounding = 4,
        /// <summary>
        /// Fewer Checks Than Required by the Timetable
        /// </summary>
        RealClockingLessThenModels = 5,
        /// <summary>
        /// Absences with clockings in the range
        /// </summary>
        JustifiedWithAbsenceVoice = 6,
        /// <summary>
        /// Voice does not match the circulator status
        /// </summary>
        AnomalousClockings = 7,
        /// <summary>
        /// Anomaly that occurs during the processing (bug)
        /// </summary>
        ProcessingError = 8,
        /// <summary>
        /// Clocking is not consistent with the worker's programmed schedule (with respect to allowed start and end clocking times)
        /// </summary>
        InconsistentWithPlannedShift = 9,
        /// <summary>
        /// Job clocking not even
        /// </summary>
        JobClockingNotEven = 10
    }

}
