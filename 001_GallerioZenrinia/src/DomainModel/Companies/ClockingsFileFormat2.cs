namespace Gallerio.Zenrinia.DomainModel.Companies
{
    /// <summary>
    /// Clockings files format
    /// </summary>
    public enum ClockingsFileFormat2
    {
        /// <summary>
        /// Format SmartClock
        /// </summary>
        Smartclock = 0,
        /// <summary>
        /// Format Timelog
        /// </summary>
        Timelog = 1,
        /// <summary>
        /// Format Pico
        /// </summary>
        Pico = 2,
        /// <summary>
        /// Format ClockingCP
        /// </summary>
        ClockingCP = 3,
        /// <summary>
        /// Format Oblo
        /// </summary>
        Oblo = 4,
        /// <summary>
        /// Custom made configuration
        /// </summary>
        Custom = 5, 
        /// <summary>
        /// Terminal Management Center - Tyco
        /// </summary>
        TMC = 6,
        /// <summary>
        /// Sielox STG86
        /// </summary>
        STG = 7,
        /// <summary>
        /// Arca format
        /// </summary>
        Arca = 8,
        /// <summary>
        /// TMC2 - Tyco
        /// </summary>
        TMC2 = 9
    }
}
