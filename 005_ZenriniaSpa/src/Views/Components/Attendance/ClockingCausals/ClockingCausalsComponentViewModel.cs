/*
 * View model for the clocking-causal grid, built on the shared-state grid base with the clocking
 * causals state. It also fills two static label dictionaries on ClockingCausalDataView that map
 * base-voice and reclassification-schema Ids to their descriptions. Each dictionary is reloaded
 * whenever its shared state signals a change. Copied entities get a copy mark appended to their
 * code and description.
 */
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Attendance.ClockingCausals;

public class ClockingCausalsComponentViewModel : BaseSharedStateGridViewModel<ClockingCausalDataView, ClockingCausal2>
{
    private readonly BaseVoicesSharedStateService _baseVoicesState;
    private readonly ReclassificationSchemasSharedStateService _reclassificationSchemasState;

    public ClockingCausalsComponentViewModel(IAppCommonsService appCommonsService,
        ClockingCausalsSharedStateService clockingCausalsState,
        BaseVoicesSharedStateService baseVoicesState,
        ReclassificationSchemasSharedStateService reclassificationSchemasState)
        : base(appCommonsService, clockingCausalsState)
    {
        _baseVoicesState = baseVoicesState;
        _reclassificationSchemasState = reclassificationSchemasState;
    }

    /// <summary>
    /// The base runs first; each lookup is loaded before subscribing, so the labels exist before
    /// any change notification arrives.
    /// </summary>
    protected override async Task OnInitAsync()
    {
        await base.OnInitAsync();

        await LoadBaseVoicesDataAsync();
        _baseVoicesState.Subscribe(HandleBaseVoicesStateChanged);

        await LoadReclassificationSchemasDataAsync();
        _reclassificationSchemasState.Subscribe(HandleReclassificationSchemasStateChanged);
    }

    protected override void OnDispose()
    {
        base.OnDispose();
        // These remove the handlers added in OnInitAsync.
        _baseVoicesState.Unsubscribe(HandleBaseVoicesStateChanged);
        _reclassificationSchemasState.Unsubscribe(HandleReclassificationSchemasStateChanged);
    }

    /// <summary>
    /// For example, code "ABC" becomes "ABC" followed by a space and the localized copy mark; the
    /// description changes the same way.
    /// </summary>
    protected override void OnItemSelectedForCopy(OnItemSelectedForCopyArgs<ClockingCausal2> args)
    {
        args.Entity.Code = $"{args.Entity.Code} {AppStrings.Commons_CopyMark}";
        args.Entity.Description = $"{args.Entity.Description} {AppStrings.Commons_CopyMark}";
    }

    /// <summary>
    /// Both handlers ignore the event arguments and reload the whole list.
    /// </summary>
    private Task HandleBaseVoicesStateChanged(StateChangedEventArgs a) => LoadBaseVoicesDataAsync();

    private Task HandleReclassificationSchemasStateChanged(StateChangedEventArgs a) => LoadReclassificationSchemasDataAsync();

    private async Task LoadBaseVoicesDataAsync()
    {
        var baseVoices = await _baseVoicesState.GetEntitiesAsync();
        // Builds a new dictionary on the type, shared by every ClockingCausalDataView, and
        // replaces the old one. ToDictionary throws if two base voices share an Id.
        ClockingCausalDataView.BaseVoicesLabels = baseVoices.ToDictionary(
            o => o.Id,
            o => o.Description);
    }

    private async Task LoadReclassificationSchemasDataAsync()
    {
        var reclassificationSchemas = await _reclassificationSchemasState.GetEntitiesAsync();
        // Same rebuild for reclassification schemas; duplicate Ids throw here as well.
        ClockingCausalDataView.ReclassificationSchemasLabels = reclassificationSchemas.ToDictionary(
            o => o.Id,
            o => o.Description);
    }
}
