namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Level of a user notification
    /// </summary>
    public enum UserNotificationLevel
    {
        /// <summary>
        /// Levels numbered from 0 in increasing severity.
        /// </summary>
        Information,
        Warning,
        Error
    }
}
