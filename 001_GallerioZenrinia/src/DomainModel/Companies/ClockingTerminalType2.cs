namespace Gallerio.Zenrinia.DomainModel.Companies
{
    /// <summary>
    /// Types of terminals
    /// </summary>
    public enum ClockingTerminalType2
    {
        /// <summary>
        /// Attendance is 0 and Access is 1.
        /// </summary>
        Attendance,
        Access
    }
}
