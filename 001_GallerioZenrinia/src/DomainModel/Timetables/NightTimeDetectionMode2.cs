namespace Gallerio.Zenrinia.DomainModel.Timetables
{
    /// <summary>
    /// How a time profile detects night work.
    /// </summary>
    public enum NightTimeDetectionMode2
    {
        DoNotDetect = 0,
        ByClockingsTime = 1,
        ByClockingsDirection = 2
    }
}
