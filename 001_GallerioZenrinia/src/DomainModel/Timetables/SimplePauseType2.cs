namespace Gallerio.Zenrinia.DomainModel.Timetables
{
    /// <summary>
    /// Kind of pause of a simple timetable.
    /// </summary>
    public enum SimplePauseType2
    {
        Mandatory = 0,
        Paid = 1
    }
}
