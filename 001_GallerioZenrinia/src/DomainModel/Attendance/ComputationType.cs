namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Type of process in working days (computation or recalculation)
    /// </summary>
    public enum ComputationType
    {
        /// <summary>
        /// Computation is 0; the values follow declaration order.
        /// </summary>
        Computation,
        Recalculation,
        CustomComputation
    }
}
