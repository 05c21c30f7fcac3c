namespace Gallerio.Zenrinia.DomainModel.Accesses
{
    /// <summary>
    /// Define if the access was allowed or if it was denied
    /// </summary>
    public enum AccessState2
    {
        /// <summary>
        /// Acces were allowed
        /// </summary>
        Approved = 0,
        /// <summary>
        /// The access was denied
        /// </summary>
        Denied = 1,
    }
}
