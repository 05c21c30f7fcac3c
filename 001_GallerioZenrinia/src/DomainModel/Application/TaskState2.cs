namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Processing state of a task
    /// </summary>
    public enum TaskState2
    {
        /// <summary>
        /// Pending is 0, the default state of a new task.
        /// </summary>
        Pending,
        Processing,
        Stopped,
        Completed,
        Paused
    }
}
