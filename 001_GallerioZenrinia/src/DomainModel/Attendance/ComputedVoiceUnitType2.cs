namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Computed voices unit type
    /// </summary>
    public enum ComputedVoiceUnitType2
    {
        // Types as Minutes

        /// <summary>
        /// Store in hours
        /// </summary>
        AsHours = 0,

        /// <summary>
        /// Store indays. In the calculations, working days that generate this voice will contribute with the timetable expected hours per day
        /// </summary>
        AsDays = 1,

        /// <summary>
        /// Store percentage
        /// </summary>
        AsPercentage = 2
    }


}
