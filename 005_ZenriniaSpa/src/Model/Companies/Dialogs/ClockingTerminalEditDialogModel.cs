using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Model.Companies.Dialogs;

/// <summary>
/// Model of the clocking terminal edit dialog, so that a validator can be defined for it. Adapter of ClockingTerminal2.
/// </summary>
public class ClockingTerminalEditDialogModel
{
    public ClockingTerminalEditDialogModel(ClockingTerminal2 clockingTerminal)
    {
        ClockingTerminal = clockingTerminal;
    }

    public ClockingTerminal2 ClockingTerminal { get; }

    /// <summary>
    /// A zero Id marks a terminal that has not been saved yet.
    /// </summary>
    public bool IsNewEntity => ClockingTerminal.Id == 0;
}
