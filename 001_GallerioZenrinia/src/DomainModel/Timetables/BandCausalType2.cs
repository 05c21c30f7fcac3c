namespace Gallerio.Zenrinia.DomainModel.Timetables
{
    /// <summary>
    /// Kind of band causal.
    /// </summary>
    public enum BandCausalType2
    {
        Daily = 0,
        DailyTime = 1,
        DailyTotalTime = 2,
        DayBand = 3,
        DayTimeBand = 4
    }
}
