namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Kinds of user notifications
    /// </summary>
    public enum UserNotificationType
    {
        /// <summary>
        /// System is 0.
        /// </summary>
        System,
        UpdatesNotification,
        UserMessage,
        UserNotification,
        ClosingDay,
        OpeningDayReminder
    }
}
