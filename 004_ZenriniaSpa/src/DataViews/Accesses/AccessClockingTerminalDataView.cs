using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.DataViews.Accesses;

/// <summary>
/// Grid row of a clocking terminal: the entity's own fields, copied from it.
/// </summary>
public class AccessClockingTerminalDataView : ClockingTerminal2
{
    public AccessClockingTerminalDataView()
    {
    }

    public AccessClockingTerminalDataView(ClockingTerminal2 entity)
    {
        entity.CopyTo(this);
    }
}
