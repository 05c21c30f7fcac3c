using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.AccessesTmc;

/// <summary>
/// Grid row of a tmc access auth group: the entity's own fields, copied from it.
/// </summary>
public class TmcAccessAuthGroupDataView : TmcAccessAuthGroup
{
    public TmcAccessAuthGroupDataView()
    {
    }

    public TmcAccessAuthGroupDataView(TmcAccessAuthGroup entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> ClockingTerminalsLabels { get; set; } = new();

    [LabelFor(nameof(IdClockingTerminal))]
    public string ClockingTerminalLabel => ClockingTerminalsLabels.GetValueOrDefault(IdClockingTerminal, IdClockingTerminal.ToString());
}
