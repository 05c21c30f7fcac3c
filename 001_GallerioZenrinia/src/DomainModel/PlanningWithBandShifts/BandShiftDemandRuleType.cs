namespace Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts
{
    /// <summary>
    /// Kind of band shift demand rule.
    /// </summary>
    public enum BandShiftDemandRuleType
    {
        Daily = 0
    }
}
