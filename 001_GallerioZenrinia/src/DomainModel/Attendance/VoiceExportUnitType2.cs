namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Base voices export formmating
    /// </summary>
    public enum VoiceExportUnitType2
    { 
        /// <summary>
        /// Default formattng is used
        /// </summary>
        Default,
        /// <summary>
        /// Voice is formatted as days
        /// </summary>
        AsDays,
        /// <summary>
        /// Voice is formatted as hours
        /// </summary>
        AsHours
        
    }
}
