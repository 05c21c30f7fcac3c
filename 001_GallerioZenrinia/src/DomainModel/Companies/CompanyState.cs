namespace Gallerio.Zenrinia.DomainModel.Companies
{
    /// <summary>
    /// Company State Enumerator
    /// </summary>
    public enum CompanyState
    {
        /// <summary>
        /// Explicit values, 0 for active and 1 for disabled.
        /// </summary>
        Active = 0,
        Disabled = 1
    }
}
