namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Output format of a task
    /// </summary>
    public enum TaskExportFormat
    {
        /// <summary>
        /// Default is 0.
        /// </summary>
        Default,
        PDF,
        Excel
    }
}
