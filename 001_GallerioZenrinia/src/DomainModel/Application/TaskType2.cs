namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Kinds of tasks
    /// </summary>
    public enum TaskType2
    {
        /// <summary>
        /// Implicit values from 0.
        /// </summary>
        ReportCreation,
        ExportData,
        Computation,
        Planning
    }
}
