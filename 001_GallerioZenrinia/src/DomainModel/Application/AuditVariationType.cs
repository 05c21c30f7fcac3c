namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Kind of change recorded by the audit trail
    /// </summary>
    public enum AuditVariationType
    {
        /// <summary>
        /// Created, deleted or edited, numbered 0, 1 and 2.
        /// </summary>
        Created,
        Deleted,
        Edited
    }
}
