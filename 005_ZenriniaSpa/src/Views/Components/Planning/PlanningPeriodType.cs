namespace Zenrinia.Spa.Views.Components.Planning;

/// <summary>
/// The period a planning is generated or exported for.
/// </summary>
public enum PlanningPeriodType
{
    Month,

    Week
}
