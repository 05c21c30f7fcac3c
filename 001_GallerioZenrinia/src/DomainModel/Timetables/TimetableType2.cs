namespace Gallerio.Zenrinia.DomainModel.Timetables
{
    /// <summary>
    /// Kind of timetable.
    /// </summary>
    public enum TimetableType2
    {
        Rigid = 0,
        Elastic = 1,
        Flexible = 2
    }
}
