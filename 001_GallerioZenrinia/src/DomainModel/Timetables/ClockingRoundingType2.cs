namespace Gallerio.Zenrinia.DomainModel.Timetables
{
    /// <summary>
    /// Rounding applied to a clocking, an interval or a result.
    /// </summary>
    public enum ClockingRoundingType2
    {
        Defect = 0,
        Excess = 1,
        SpecifiedTime = 2,
        StartEndInterval = 3,
        ToleranceInterval = 4,
        AssignTime = 5
    }
}
