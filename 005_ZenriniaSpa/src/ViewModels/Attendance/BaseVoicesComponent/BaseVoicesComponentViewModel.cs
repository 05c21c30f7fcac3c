/*
 * Grid view model for base voices that keeps two label lookups on BaseVoiceDataView filled from
 * shared state. On init it loads the totalizer definition labels and then the base voice labels,
 * and subscribes to each state source after its first load. Each later change notice rebuilds the
 * matching lookup in full. Copying an item appends a copy mark to its code.
 */
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Spa.DataViews.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;

namespace Zenrinia.Spa.ViewModels.Attendance.BaseVoicesComponent;

public class BaseVoicesComponentViewModel : BaseSharedStateGridViewModel<BaseVoiceDataView, BaseVoice2>
{
    private readonly TotalizerDefinitionsSharedStateService _totalizerDefinitionsState;
    private readonly BaseVoicesSharedStateService _baseVoicesState;

    public BaseVoicesComponentViewModel(
        IAppCommonsService appCommonsService,
        BaseVoicesSharedStateService baseVoicesState,
        TotalizerDefinitionsSharedStateService totalizerDefinitionsState) : base(appCommonsService, baseVoicesState)
    {
        _baseVoicesState = baseVoicesState;
        _totalizerDefinitionsState = totalizerDefinitionsState;
    }

    /// <summary>
    /// Each dictionary is built before its subscription, so the grid has labels on first render and
    /// a change notice cannot race the first load.
    /// </summary>
    protected async override Task OnInitAsync()
    {
        await base.OnInitAsync();
        await LoadTotalizerDefinitionsDataAsync();

        _totalizerDefinitionsState.Subscribe(HandleTotalizerDefinitionsStateChanged);

        await LoadBaseVoicesDataAsync();
        _baseVoicesState.Subscribe(HandleBaseVoicesStateChanged);
    }

    /// <summary>
    /// For example, copying a voice with code "ORD" gives "ORD" followed by a space and the
    /// localized copy mark.
    /// </summary>
    protected override void OnItemSelectedForCopy(OnItemSelectedForCopyArgs<BaseVoice2> args)
    {
        args.Entity.Code += $" {AppStrings.Commons_CopyMark}";
    }

    private Task HandleBaseVoicesStateChanged(StateChangedEventArgs args)
    {
        return LoadBaseVoicesDataAsync();
    }

    private Task HandleTotalizerDefinitionsStateChanged(StateChangedEventArgs args)
    {
        return LoadTotalizerDefinitionsDataAsync();
    }

    /// <summary>
    /// These assignments go through the type, so every BaseVoiceDataView shares them. ToDictionary
    /// throws if two entities share an Id.
    /// </summary>
    private async Task LoadBaseVoicesDataAsync()
    {
        var voices = await _baseVoicesState.GetEntitiesAsync();
        BaseVoiceDataView.BaseVoicesLabels = voices.ToDictionary(o => o.Id, o => o.Description);
    }

    private async Task LoadTotalizerDefinitionsDataAsync()
    {
        var definitions = await _totalizerDefinitionsState.GetEntitiesAsync();
        BaseVoiceDataView.TotalizersLabels = definitions.ToDictionary(o => o.Id, o => o.Description);
    }
}
