namespace Gallerio.Zenrinia.DomainModel.Accesses
{
    /// <summary>
    /// Used with a bit or logic to generate blades of access control terminals
    /// </summary>
    [Flags]
    public enum AccessDayType
    {
        /// <summary>
        /// Each day is its own bit, so days combine with bitwise OR; Monday and Friday together
        /// give 17.
        /// </summary>
        None = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 4,
        Thursday = 8,
        Friday = 16,
        Saturday = 32,
        Sunday = 64,
        /// <summary>
        /// Holiday is a separate bit and can be combined with any weekday.
        /// </summary>
        Holiday = 128
    }
}
