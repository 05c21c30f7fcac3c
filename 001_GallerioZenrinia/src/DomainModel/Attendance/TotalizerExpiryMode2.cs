namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Totalizer expiration mode
    /// </summary>
    public enum TotalizerExpiryMode2
    {
        /// <summary>
        /// No expiration at all.
        /// </summary>
        None = 0,
        /// <summary>
        /// Reinitialize the totalizer on each expiration period.
        /// </summary>
        ReInit = 1,
        /// <summary>
        /// Carries over totalizer results into the new totalizer periodicity using the customized computation.
        /// </summary>
        CarryOverData = 2,
        /// <summary>
        /// Asks the user what to do with the totalizer (reinitialize or carry over).
        /// </summary>
        AskValue = 3
    }

}
