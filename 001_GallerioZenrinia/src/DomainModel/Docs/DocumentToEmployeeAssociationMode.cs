namespace Gallerio.Zenrinia.DomainModel.Docs
{
    /// <summary>
    /// Indicates if an association between an employee and a document is based in a badge, registration number or legal id.
    /// </summary>
    public enum DocumentToEmployeeAssociationMode
    {
        /// <summary>
        /// This is the default mode. The document is associated with a badge that identifies an employee. 
        /// </summary>
        ByBadge,
        /// <summary>
        /// Registration number ("Marticola").
        /// </summary>
        ByRegistrationNumber,
        /// <summary>
        /// Legal identification code ("Codigo Fiscal")
        /// </summary>
        ByLegalIdentificationCode
    }
}
