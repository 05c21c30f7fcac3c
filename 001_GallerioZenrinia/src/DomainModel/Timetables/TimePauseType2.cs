namespace Gallerio.Zenrinia.DomainModel.Timetables
{
    /// <summary>
    /// Kind of pause of a timetable.
    /// </summary>
    public enum TimePauseType2
    {
        SimplePause = 0,
        LunchPause = 1,
        PaidPause = 2,
        AutomaticWithClockings = 3,
        AutomaticMinWithoutClockings = 4,
        AutomaticEffectiveWithoutClockings = 5,
        ClockingsGenerateVoice = 6,
        NoClockingsGenerateVoice = 7
    }
}
