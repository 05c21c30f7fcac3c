namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Voices unit type
    /// </summary>
    public enum VoiceUnitType2
    {
        // Types as Minutes

        /// <summary>
        /// Stores in hours, and visualizes and allows for editing days
        /// </summary>
        AsHours = 0,

        /// <summary>
        /// Stores ind days, and visualizes and allows for editing hours
        /// </summary>
        AsDays = 1,

        /// <summary>
        /// Voice is used to include a number in the working day.
        /// </summary>
        Numeric = 2
    }
}
