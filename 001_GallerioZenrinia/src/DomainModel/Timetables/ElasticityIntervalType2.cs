namespace Gallerio.Zenrinia.DomainModel.Timetables
{
    /// <summary>
    /// Which elasticity intervals count.
    /// </summary>
    public enum ElasticityIntervalType2
    {
        OnlyCompleteIntervals = 0,
        IncludePartialIntervals = 1
    }
}
