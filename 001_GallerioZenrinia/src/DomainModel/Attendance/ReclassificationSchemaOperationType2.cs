namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Operant type in reclassification scheme
    /// </summary>
    public enum ReclassificationSchemaOperationType2
    {
        /// <summary>
        /// Replaces the first base voice with the second if the condition is met
        /// </summary>
        Replace = 0,
        /// <summary>
        /// Generates a base voice if the condition is met
        /// </summary>
        Generate = 1
    }

}
