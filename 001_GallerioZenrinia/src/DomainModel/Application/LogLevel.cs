namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Log entry level
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Info, Warn and Error in increasing order of severity.
        /// </summary>
        Info,
        Warn,
        Error
    }
}
