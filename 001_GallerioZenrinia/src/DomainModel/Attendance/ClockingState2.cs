namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Clockings param state
    /// </summary>
    public enum ClockingState2 
    {
        /// <summary>
        /// Available clockings
        /// </summary>
        Valid = 0,
        /// <summary>
        /// Unknown badge
        /// </summary>
        UnknownBadge = 1,
        /// <summary>
        /// Assigned to an employee but earlier hired,  <para />
        /// not hired yet, terminated or bag is disabled (same as below)
        /// </summary>
        DoNotUse = 2,
        /// <summary>
        /// Clockings discarted 
        /// </summary>
        Discarded = 3,
        /// <summary>
        /// Clockings rejected during import process -> inhibited badge < para />
        /// The clocking will be rejected if it refers to an employee badge that is inhibited.
        /// </summary>
        Rejected = 4
    }

}
