namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// User evaluation
    /// </summary>
    public enum UserEvalutation
    {
        /// <summary>
        /// Positive is 0.
        /// </summary>
        Positive,
        Negative
    }
}
