namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Clocking causal types
    /// </summary>
    public enum ClockingCausalType2
    {
        /// <summary>
        /// Reclassification of a single (pair of) clocking/s as an absence for the rest of the day 
        /// </summary>
        Reclassification = 0,
        /// <summary>
        /// Justify a single clocking and absent during the rest of the day (just in case a single circulator marking is missing). 
        /// </summary>
        JustifyFullInterval = 1,
        /// <summary>
        /// Generate a voice where the marking goes. 
        /// </summary>
        GenerateVoice = 2,
        /// <summary>
        /// Marks the clocking; value 3.
        /// </summary>
        Mark = 3,
        /// <summary>
        /// Marks the clocking and removes it; value 4.
        /// </summary>
        MarkAndRemove = 4,
        /// <summary>
        /// Generates a fixed time voice where the marking is made.
        /// </summary>
        GenerateVoiceFixedValue = 5,
        /// <summary>
        /// Marks a clocking as a canteen reservation clockings
        /// </summary>
        CanteenReservation = 6
    }
}
