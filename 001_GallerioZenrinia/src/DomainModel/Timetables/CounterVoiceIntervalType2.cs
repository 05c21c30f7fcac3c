namespace Gallerio.Zenrinia.DomainModel.Timetables
{
    /// <summary>
    /// Day on which a counter voice interval begins and ends, relative to the working day.
    /// </summary>
    public enum CounterVoiceIntervalType2
    {
        IntervalOnSameDay = 0,
        IntervalOnNextDay = 1,
        PreviousInterval = 2
    }
}
