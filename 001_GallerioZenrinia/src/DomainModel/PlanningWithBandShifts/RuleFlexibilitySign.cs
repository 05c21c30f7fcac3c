namespace Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts
{
    /// <summary>
    /// Direction in which a demand rule item may move its start or end.
    /// </summary>
    public enum RuleFlexibilitySign
    {
        NotSignItem = 0,
        Positive = 1,
        Negative = 2
    }
}
