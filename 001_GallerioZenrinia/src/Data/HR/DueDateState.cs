namespace Gallerio.Zenrinia.Data.HR
{
    /// <summary>
    /// Represents the state of a datedate regarding the next expiry date.
    /// </summary>
    public enum DueDateState
    {
        /// <summary>
        /// The next expiry date exceeds the notification period.
        /// </summary>
        Future,
        /// <summary>
        /// The next expiry date is close and whithin the notification period.
        /// </summary>
        NextExpiry,
        /// <summary>
        /// The next expiry date is expired.
        /// </summary>
        Expired
    }
}
