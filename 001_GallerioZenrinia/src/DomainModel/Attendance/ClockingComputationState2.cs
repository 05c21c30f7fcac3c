namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Clockings result in computation
    /// </summary>
    public enum ClockingComputationState2
    {
        /// <summary>
        /// Standard clockings
        /// </summary>
        Regular = 0,
        /// <summary>
        /// Clockings that occur in the rigid band -> doble adjust -> in tolerance and out of tolerance
        /// </summary>
        InRigidBand,
        /// <summary>
        ///  Clockings made on an unauthorised terminal.
        /// </summary>
        UnauthorizedTerminal,
        /// <summary>
        /// Clocking is not consistent with the worker's programmed schedule
        /// </summary>
        InconsistentWithPlannedShift
    }
}
