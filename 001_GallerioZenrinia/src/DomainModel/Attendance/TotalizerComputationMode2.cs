namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Totalizer computacion mode
    /// </summary>
    public enum TotalizerComputationMode2
    {
        /// <summary>
        /// Basic quota. Voice consumtion limit (fixed)
        /// </summary>
        Aritmetic = 0,
        /// <summary>
        /// Atached quota. The limit varies (due date/total time) Contract on labor circumstances.
        /// </summary>
        OnDueTimeRatio = 1
    }

}
