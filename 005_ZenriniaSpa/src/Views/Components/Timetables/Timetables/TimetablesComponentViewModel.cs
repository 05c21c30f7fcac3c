/*
 * Grid view model for timetables, built on the shared-state grid base with the timetables state
 * service. Its init loads custom computation profile labels and base voice labels into static
 * dictionaries on TimetableDataView. It subscribes to both state services so those dictionaries
 * are rebuilt whenever the services report a change, and only then runs the base init. It also
 * passes requests for a timetable's detailed data straight to the timetable RPC.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Timetables;

using Zenrinia.Commons.Collections;
using Zenrinia.Spa.DataViews.Timetables;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Rpc.Timetables.Timetable;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables
{
  public class TimetablesComponentViewModel : BaseSharedStateGridViewModel<TimetableDataView, Gallerio.Zenrinia.DomainModel.Timetables.Timetable2>
  {
    private readonly BaseVoicesSharedStateService _baseVoicesState;
    private readonly CustomComputationProfilesSharedStateService _customComputationProfileState;
    private readonly ITimetableRpc _timetableRpc;

    /// <summary>
    /// These are the same translated enum labels the dialog model builds, evaluated once per
    /// instance.
    /// </summary>
    public IEnumerable<TypedValueLabelItem<TimetableType2>> TimetableTypes = UtilAppLocalization.GetEnumTranslationLabels<TimetableType2>(null);


    public TimetablesComponentViewModel
    (
      BaseVoicesSharedStateService    baseVoicesState,
      CustomComputationProfilesSharedStateService customComputationProfileState,
      IAppCommonsService          appCommonsService,
      ITimetableRpc                   timetableRpc,
      TimetablesSharedStateService    timetablesState
    ) : base(appCommonsService, timetablesState)
    {
      _baseVoicesState             = baseVoicesState;
      _timetableRpc                = timetableRpc;
      _customComputationProfileState = customComputationProfileState;
    }


    protected override async Task OnInitAsync()
    {
      await LoadCustomComputationProfilesAsync();

      // Subscribing after the first load makes each later state change rebuild the profile label
      // dictionary.
      _customComputationProfileState.Subscribe(HandleCustomComputationProfilesStateChanged);

      await LoadBaseVoicesAsync();
      _baseVoicesState.Subscribe(HandleBaseVoicesStateChanged);

      // Last, so the grid data the base load sends shows the labels.
      await base.OnInitAsync();
    }

    /// <summary>
    /// Ignores the event arguments and reloads every base voice label.
    /// </summary>
    private Task HandleBaseVoicesStateChanged(StateChangedEventArgs a) =>
      LoadBaseVoicesAsync();

    private Task HandleCustomComputationProfilesStateChanged(StateChangedEventArgs a) =>
      LoadCustomComputationProfilesAsync();

    private async Task LoadCustomComputationProfilesAsync()
    {
      var customComputationProfiles = await _customComputationProfileState.GetEntitiesAsync();
      // A fresh dictionary is built on each call and assigned in one step, replacing the static
      // labels shared by all TimetableDataView rows.
      var voiceLabels = customComputationProfiles.ToValueLabels().ToDictionary();
      voiceLabels.AddEmptyItem();
      TimetableDataView.CustomComputationProfileLabels = voiceLabels;
    }

    private async Task LoadBaseVoicesAsync()
    {
      var absenceVoices = await _baseVoicesState.GetEntitiesAsync();
      // codeOnly false gives labels with more than the bare code number for the base voices.
      var voiceLabels = absenceVoices.ToValueLabels(codeOnly: false).ToDictionary();
      voiceLabels.AddEmptyItem();
      TimetableDataView.BaseVoiceLabels = voiceLabels;
    }

    /// <summary>
    /// Goes directly to the RPC rather than through the shared state; the component's Copy and Edit
    /// commands use it.
    /// </summary>
    public async Task<Gallerio.Zenrinia.Data.Timetables.TimetableData> GetTimetableDataAsync(long idTimetable) =>
      await _timetableRpc.GetTimetableDataAsync(idTimetable);
  }
}
