namespace Gallerio.Zenrinia.DomainModel.Timetables
{
    /// <summary>
    /// Time that a counter voice counts.
    /// </summary>
    public enum CounterVoiceType2
    {
        ClockedInRaw = 0,
        ClockedInRounded = 1,
        AbsenceClockedInRaw = 2,
        AbsenceClockedInRounded = 3,
        ContinuousClockedIntervalRaw = 4,
        ContinuousClockedIntervalRounded = 5
    }
}
