using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.DataViews.Companies;

/// <summary>
/// Grid row of a clocking terminal: the entity's own fields, copied from it.
/// </summary>
public class ClockingTerminalDataView : ClockingTerminal2
{
    public ClockingTerminalDataView()
    {
    }

    public ClockingTerminalDataView(ClockingTerminal2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> ClockingCausalLabels { get; set; } = new();
}
