namespace Gallerio.Zenrinia.DomainModel.Timetables
{
    /// <summary>
    /// How a clocking model computes clockings.
    /// </summary>
    public enum ClockingModelComputationType2
    {
        Real = 0,
        Virtual = 1,
        Mandatory = 2,
        NotAdmitted = 3
    }
}
