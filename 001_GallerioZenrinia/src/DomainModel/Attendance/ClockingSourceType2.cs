namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Clocking Source Type
    /// </summary>
    public enum ClockingSourceType2
    {
        /// <summary>
        /// Terminal
        /// </summary>
        Terminal = 0,
        /// <summary>
        /// Manual Clocking
        /// </summary>
        Manual = 1,
        /// <summary>
        /// Imported data file
        /// </summary>
        Imported = 2,
        /// <summary>
        /// Web clocking
        /// </summary>
        Web = 3,
        /// <summary>
        /// Data imported from an employee request
        /// </summary>
        EmployeeRequest = 4,
        /// <summary>
        /// Web clocking made on iPhone
        /// </summary>
        WebMobile = 7,
        /// <summary>
        /// Clocking was made on mobile app
        /// </summary>
        MobileApp = 8
    }

}
