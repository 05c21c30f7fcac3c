namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// State of a user feedback
    /// </summary>
    public enum UserFeedbackState2
    {
        /// <summary>
        /// New is 0.
        /// </summary>
        New,
        Closed
    }
}
