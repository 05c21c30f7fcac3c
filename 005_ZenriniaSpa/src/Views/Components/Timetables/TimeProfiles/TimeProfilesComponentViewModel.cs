/*
 * Extends the shared-state grid view model for time profiles with lookup labels for two related
 * lists: custom computation profiles and timetables. On init it fills each label dictionary from
 * its shared state and then subscribes to that state, so every later change rebuilds the whole
 * dictionary. Both dictionaries are set through the TimeProfileDataView type itself, not through
 * an instance. It also fetches the items of a single time profile over RPC when asked.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Model;
using System;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Spa.DataViews.Timetables;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Timetables.TimeProfile;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Timetables.TimeProfiles
{
    public class TimeProfilesComponentViewModel : BaseSharedStateGridViewModel<TimeProfileDataView, TimeProfile2>
    {
        private readonly ITimeProfileRpc _timeProfileRpc;
        private readonly CustomComputationProfilesSharedStateService _customComputationProfileState;
        private readonly TimetablesSharedStateService _timetablesState;
        
        public TimeProfilesComponentViewModel(CustomComputationProfilesSharedStateService customComputationProfileState, TimetablesSharedStateService timetablesState, IAppCommonsService appCommonsService, ITimeProfileRpc timeProfileRpc, TimeProfilesSharedStateService timeProfilesState) : base(appCommonsService, timeProfilesState)
        {
            _customComputationProfileState = customComputationProfileState;
            _timetablesState = timetablesState;
            _timeProfileRpc = timeProfileRpc;
        }

        protected override async Task OnInitAsync()
        {
            await base.OnInitAsync();
            
            await LoadCustomComputationProfilesAsync();
            // Loading before subscribing means the labels already exist by the time the first
            // change event can arrive.
            _customComputationProfileState.Subscribe(HandleCustomComputationProfilesStateChanged);
            
            await LoadTimetablesAsync();
            _timetablesState.Subscribe(HandleTimetablesStateChanged);
        }

        private Task HandleCustomComputationProfilesStateChanged(StateChangedEventArgs args) => LoadCustomComputationProfilesAsync();
        private Task HandleTimetablesStateChanged(StateChangedEventArgs args) => LoadTimetablesAsync();

        // Loades the list of entities and updates the DataView
        private async Task LoadCustomComputationProfilesAsync()
        {
            // A new dictionary replaces the old one, so labels of deleted profiles disappear. It
            // maps each Id to its Name.
            TimeProfileDataView.CustomComputationProfileLabels = (await _customComputationProfileState.GetEntitiesAsync()).ToDictionary(cc => cc.Id, cc => cc.Name);
            // Key 0 gets the empty-list label. Dictionary.Add throws if a loaded entity already
            // has Id 0.
            TimeProfileDataView.CustomComputationProfileLabels.Add(0, AppStrings.Commons_EmptyListItem);
        }
        
        private async Task LoadTimetablesAsync()
        {
            // Timetables are labelled by Description rather than by name.
            TimeProfileDataView.TimetableLabels = (await _timetablesState.GetEntitiesAsync()).ToDictionary(cc => cc.Id, cc => cc.Description);
            TimeProfileDataView.TimetableLabels.Add(0, AppStrings.Commons_EmptyListItem);
        }

        /// <summary>
        /// Turns the RPC result into an array, so callers get a fixed collection they can read more
        /// than once.
        /// </summary>
        public async Task<TimeProfileItem2[]> GetProfileItemsAsync(long idTimeProfile) => (await _timeProfileRpc.GetTimeProfileItemsAsync(idTimeProfile)).ToArray();
    }
}
