namespace Zenrinia.Spa.Views.Components.Reporting.Accesses;

/// <summary>
/// Which accesses the accesses report lists: all of them, or only the accepted or the denied ones.
/// </summary>
public enum ClockingAccessStateForReport
{
    AllAccesses,

    Accepted,

    Denied
}
