namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Domain state
    /// </summary>
    public enum DomainState
    {
        /// <summary>
        /// Active is 0 and is the default.
        /// </summary>
        Active,
        Disabled
    }
}
