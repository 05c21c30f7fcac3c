namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Kinds of custom configurations
    /// </summary>
    public enum CustomConfigurationType
    {
        /// <summary>
        /// Kinds of custom configuration, numbered 0 and 1.
        /// </summary>
        PayExportFormat,
        UserGridConfiguration
    }
}
