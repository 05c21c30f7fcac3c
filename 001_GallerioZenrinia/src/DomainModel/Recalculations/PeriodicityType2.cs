namespace Gallerio.Zenrinia.DomainModel.Recalculations
{
    /// <summary>
    /// Periodicity of an assigned recalculation.
    /// </summary>
    public enum PeriodicityType2
    {
        Daily = 0,
        Weekly = 1,
        Monthly = 2,
        Yearly = 3
    }
}
