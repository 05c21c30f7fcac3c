namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Kind of planning of a planned time.
    /// </summary>
    public enum PlanningType
    {
        Availability = 0
    }
}
