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
        OnTotalizerTimelifeRatio = 1
    }

}
