namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Sending state of a notification
    /// </summary>
    public enum NotificationState2
    {
        /// <summary>
        /// Notification sending lifecycle, numbered 0 to 4.
        /// </summary>
        New,
        Retry,
        Sending,
        Sent,
        Error
    }
}
