/*
 * Supplies the access clocking terminal grid with its data and editing operations by extending the
 * shared-state grid view model. It narrows that model to terminals of the Access type.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.DataViews.Accesses;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessClockingTerminals;

public class AccessClockingTerminalsComponentViewModel :
    BaseSharedStateGridViewModel<AccessClockingTerminalDataView, ClockingTerminal2>
{
    public AccessClockingTerminalsComponentViewModel(IAppCommonsService appCommonsService, ClockingTerminalsSharedStateService clockingTerminalsState) :
        base(appCommonsService, clockingTerminalsState)
    {
        // Do nothing
    }

    protected override void OnNewItemForEdit(OnItemSelectedForCopyArgs<ClockingTerminal2> args)
    {
        base.OnNewItemForEdit(args);

        // Set after the base call so that new items start as Access terminals. This keeps them
        // inside this screen's filter and the validator's same-type uniqueness checks.
        args.Entity.TerminalType = ClockingTerminalType2.Access;
    }

    protected override void OnCustomFilterData(OnCustomFilterDataEventArgs<ClockingTerminal2> args)
    {
        base.OnCustomFilterData(args);

        // Terminals of any other type are dropped from the data this screen loads and from each single-row update.
        args.Entities = args.Entities.Where(o => o.TerminalType == ClockingTerminalType2.Access).ToArray();
    }
}
