/*
 * Presents a clocking terminal as a grid row: the entity's values are copied in, and read-only
 * label properties turn the two causal ids and the terminal type into display text, using a static
 * lookup table that callers fill before the rows are shown.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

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

    /// <summary>
    /// Static, so one table serves every row in the process; an id missing from it falls back to
    /// the id's own text.
    /// </summary>
    public static Dictionary<long, string> ClockingCausalLabels { get; set; } = new();

    /// <summary>
    /// A null id looks up key 0 and, without an entry there, yields the empty text of a null
    /// nullable's ToString.
    /// </summary>
    [LabelFor(nameof(IdAssignedEnterClockingCausal))]
    public string AssignedEnterClockingCausalLabel => ClockingCausalLabels.GetValueOrDefault(IdAssignedEnterClockingCausal ?? 0, IdAssignedEnterClockingCausal.ToString());

    [LabelFor(nameof(IdAssignedExitClockingCausal))]
    public string AssignedExitClockingCausalLabel => ClockingCausalLabels.GetValueOrDefault(IdAssignedExitClockingCausal ?? 0, IdAssignedExitClockingCausal.ToString());

    [LabelFor(nameof(TerminalType))]
    public string TerminalTypeLabel => TerminalType.GetEnumLabel();
}
