namespace Gallerio.Zenrinia.DomainModel.HR
{
    /// <summary>
    /// Type of sanitary attribute
    /// </summary>
    public enum SanitaryAttributeType
    {
        /// <summary>
        /// Prescription according to health control
        /// </summary>
        Prescription = 0,
        /// <summary>
        /// Limitation of use on employee
        /// </summary>
        Limitation = 1
    }
}
