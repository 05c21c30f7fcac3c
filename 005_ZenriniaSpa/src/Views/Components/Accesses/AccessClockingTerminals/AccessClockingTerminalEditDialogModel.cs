/*
 * Wraps the clocking terminal being edited, keeping the exact instance it was given, and treats an
 * entity whose Id is zero as new.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessClockingTerminals;

public class AccessClockingTerminalEditDialogModel
{
    private readonly ClockingTerminal2 _clockingTerminal;

    public AccessClockingTerminalEditDialogModel(ClockingTerminal2 clockingTerminal)
    {
        _clockingTerminal = clockingTerminal;
    }

    public ClockingTerminal2 ClockingTerminal => _clockingTerminal;

    public bool IsNewEntity => _clockingTerminal.Id == 0;
}
