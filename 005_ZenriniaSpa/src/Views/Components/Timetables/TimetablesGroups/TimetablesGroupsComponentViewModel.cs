/*
 * Grid view model for timetables groups, built on the shared-state grid base. After the base
 * initialisation, it loads custom computation profiles into the static label map on
 * TimetablesGroupDataView. It then subscribes to the profile state so the map is rebuilt on each
 * change. It also fetches a group's items over RPC for the component's Copy and Edit commands.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.DataSource;
using Zenrinia.Spa.DataViews.Timetables;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.ViewModels;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Rpc.Timetables.TimetablesGroup;
using Zenrinia.Spa.State.Timetables;

namespace Zenrinia.Spa.Views.Components.Timetables.TimetablesGroups;

public class TimetablesGroupsComponentViewModel : BaseSharedStateGridViewModel<TimetablesGroupDataView, TimetablesGroup2>
{
    private readonly ITimetablesGroupRpc _timetablesGroupRpc;
    private readonly CustomComputationProfilesSharedStateService _customComputationProfileState;

    public TimetablesGroupsComponentViewModel(
        CustomComputationProfilesSharedStateService customComputationProfileState,
        IAppCommonsService appCommonsService,
        ITimetablesGroupRpc timetablesGroupRpc,
        TimetablesGroupsSharedStateService timetablesGroupsState
    )
        : base(appCommonsService, timetablesGroupsState)
    {
        _customComputationProfileState = customComputationProfileState;
        _timetablesGroupRpc = timetablesGroupRpc;
    }

    protected override async Task OnInitAsync()
    {
        await base.OnInitAsync();
        await LoadCustomComputationProfilesAsync();
        // The subscription is made only after the first load, so later profile changes trigger
        // reloads.
        _customComputationProfileState.Subscribe(HandleCustomComputationProfilesStateChanged);
    }

    private Task HandleCustomComputationProfilesStateChanged(StateChangedEventArgs args)
        => LoadCustomComputationProfilesAsync();

    private async Task LoadCustomComputationProfilesAsync()
    {
        IEnumerable<CustomComputationProfile> entities = await _customComputationProfileState.GetEntitiesAsync();

        // The map is replaced wholesale on each load, keyed by profile Id with the Name as value.
        // ToDictionary throws if two profiles share an Id.
        TimetablesGroupDataView.CustomComputationProfileLabels = entities
            .ToDictionary(cc => cc.Id, cc => cc.Name);

        // Key 0 maps to the empty-list label, so a row with no profile shows it. For example,
        // profiles {3: "A"} become {3: "A", 0: empty label}. Add throws if a profile with Id 0
        // already exists.
        TimetablesGroupDataView.CustomComputationProfileLabels.Add(0, Resources.AppStrings.Commons_EmptyListItem);
    }

    /// <summary>
    /// Used for both Copy and Edit. It returns an array so that the caller can reset ids on the
    /// returned items.
    /// </summary>
    public async Task<TimetablesGroupItem2[]> GetTimetablesGroupItemsAsync(long idForCopy)
    {
        return (await _timetablesGroupRpc.GetTimetablesGroupItemsAsync(idForCopy)).ToArray();
    }
}
