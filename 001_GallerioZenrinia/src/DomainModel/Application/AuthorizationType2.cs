namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Authorization level
    /// </summary>
    public enum AuthorizationType2
    {
        /// <summary>
        /// Access levels from None (0) up to ReadWrite (2).
        /// </summary>
        None,
        ReadOnly,
        ReadWrite
    }
}
