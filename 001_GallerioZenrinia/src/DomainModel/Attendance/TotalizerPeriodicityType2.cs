namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Explicit values 0 to 4. TimeInterval reads its length from a months field rather than a
    /// fixed period.
    /// </summary>
    public enum TotalizerPeriodicityType2
    {
        /// <summary>
        /// Weekly type
        /// </summary>
        Weekly = 0,
        /// <summary>
        /// Monthly type
        /// </summary>
        Monthly = 1,
        /// <summary>
        /// Yearly type
        /// </summary>
        Yearly = 2,
        /// <summary>
        /// In days periodicity
        /// </summary>
        InDays = 3,
        /// <summary>
        /// Time interval periodicity. The totalizer period is defined by the DueDateMonths fields in months.
        /// </summary>
        TimeInterval = 4,
        // The periodicities below are the ones the assigned totalizer dialog offers; they have no
        // number of their own in the gRPC TotalizerPeriodicityType and travel as these values.
        AccordingToAccruedComputation = 5,
        Fixed = 6,
        InitialDateYear = 7,
        YearsPeriod = 8,
        YearsPeriodRepeated = 9,
    }

    /// <summary>
    /// No explicit values: Monthly is 0 and Daily is 1.
    /// </summary>
    public enum TotalizerProportionMode
    {
        Monthly,
        Daily
    }
}
