namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Clockings Direction -> Entrance or Departure
    /// </summary>
    public enum ClockingDirectionType2
    {
        /// <summary>
        /// Entrance
        /// </summary>
        In = 0,
        /// <summary>
        /// Departure
        /// </summary>
        Out = 1,
        /// <summary>
        /// Not defined
        /// </summary>
        Undefined = 2
    }
}
