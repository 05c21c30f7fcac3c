namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Totalizer accrued calculation mode
    /// </summary>
    public enum TotalizerAccruedComputationMode2
    {
        /// <summary>
        /// If calculations based on accumulated quotas are not made
        /// </summary>
        DoNotCompute = 0,
        /// <summary>
        /// Based on the relation of the type of totalizer
        /// </summary>
        OnTotalizerTimelifeRatio = 1,
        /// <summary>
        /// Accrued per month; a maximum value can be set.
        /// </summary>
        Month = 2,
        /// <summary>
        /// Accrued from the assignment date; a minimum remaining value can be set.
        /// </summary>
        DateAssigment = 3
    }

}
