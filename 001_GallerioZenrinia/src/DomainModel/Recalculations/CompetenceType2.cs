namespace Gallerio.Zenrinia.DomainModel.Recalculations
{
    /// <summary>
    /// Period of competence of an assigned recalculation.
    /// </summary>
    public enum CompetenceType2
    {
        Daily = 0,
        Weekly = 1,
        Monthly = 2,
        Yearly = 3
    }
}
