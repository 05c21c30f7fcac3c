namespace Gallerio.Zenrinia.DomainModel.Timetables
{
    /// <summary>
    /// Kind of time profile.
    /// </summary>
    public enum TimeProfileType2
    {
        Weekly = 0,
        Turnation = 1
    }
}
