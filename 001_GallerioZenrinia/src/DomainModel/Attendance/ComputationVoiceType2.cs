namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Computacion voices type
    /// </summary>
    public enum ComputationVoiceType2
    {
        /// <summary>
        /// Operation Plus (add)
        /// </summary>
        Add = 0,
        /// <summary>
        /// Operatin Minus (subtract)
        /// </summary>
        Subtract = 1
    }

}
