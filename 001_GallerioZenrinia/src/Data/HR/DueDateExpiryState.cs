namespace Gallerio.Zenrinia.Data.HR
{
    /// <summary>
    /// Represents the state of a due date regarding the delivery limit.
    /// </summary>
    public enum DueDateExpiryState
    {
        /// <summary>
        /// The due date is close to its expiry date. It has yet to reach the urgency date.
        /// </summary>
        Regular,
        /// <summary>
        /// The due date is close to its expiry date, and has reach the urgency date. It have
        /// not yet reached the expiry date itself.
        /// </summary>
        Urgent,
        /// <summary>
        /// The due date is expired.
        /// </summary>
        Expired
    }
}
