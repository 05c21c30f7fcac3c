namespace Gallerio.Zenrinia.DomainModel.Recalculations
{
    /// <summary>
    /// How a recalculation condition binds to the previous one.
    /// </summary>
    public enum RecalculationConditionBindingType2
    {
        And = 0,
        Or = 1
    }
}
