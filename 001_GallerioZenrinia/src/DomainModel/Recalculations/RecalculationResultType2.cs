namespace Gallerio.Zenrinia.DomainModel.Recalculations
{
    /// <summary>
    /// Results a recalculation works on.
    /// </summary>
    public enum RecalculationResultType2
    {
        Standard = 0,
        Archived = 1
    }
}
