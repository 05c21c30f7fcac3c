/*
 * Shows only attendance clocking terminals in a grid backed by the terminals' shared state, and
 * keeps the causal labels used by the terminal rows current. After the base initialization, the
 * causals are loaded into a static dictionary on ClockingTerminalDataView. The model then
 * subscribes to causal state changes so that each change reloads that dictionary, and OnDispose
 * removes the subscription.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Companies.ClockingTerminals;

public class ClockingTerminalsComponentViewModel : BaseSharedStateGridViewModel<ClockingTerminalDataView, ClockingTerminal2>
{
    private readonly ClockingCausalsSharedStateService _clockingCausalsState;

    public ClockingTerminalsComponentViewModel(IAppCommonsService appCommonsService,
        ClockingCausalsSharedStateService clockingCausalsState,
        ClockingTerminalsSharedStateService clockingTerminalsState) : base(appCommonsService, clockingTerminalsState)
    {
        _clockingCausalsState = clockingCausalsState;
    }

    protected override async Task OnInitAsync()
    {
        await base.OnInitAsync();

        // Causals load before subscribing, so the labels are in place once initialization returns.
        await LoadClockingCausalsDataAsync();
        _clockingCausalsState.Subscribe(HandleClockingCausalsStateChanged);
    }

    protected override void OnDispose()
    {
        _clockingCausalsState.Unsubscribe(HandleClockingCausalsStateChanged);
    }

    protected override void OnCustomFilterData(OnCustomFilterDataEventArgs<ClockingTerminal2> args)
    {
        base.OnCustomFilterData(args);
        // Filtering runs on the full load and on each single-row update, so terminals of any other
        // type never reach the grid.
        args.Entities = args.Entities.Where(o => o.TerminalType == ClockingTerminalType2.Attendance);
    }

    private Task HandleClockingCausalsStateChanged(StateChangedEventArgs args)
    {
        return LoadClockingCausalsDataAsync();
    }

    private async Task LoadClockingCausalsDataAsync()
    {
        var entities = await _clockingCausalsState.GetEntitiesAsync();
        // The dictionary is static, so every ClockingTerminalDataView shares it and each reload
        // replaces it whole; ToDictionary throws if two causals share an Id.
        ClockingTerminalDataView.ClockingCausalLabels = entities.ToDictionary(o => o.Id, o => o.Description);
    }
}
