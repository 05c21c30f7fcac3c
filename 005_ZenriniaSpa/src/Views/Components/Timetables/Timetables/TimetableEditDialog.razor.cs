/*
 * Edits a timetable in a modal dialog. One Show overload loads the timetable and its data by id;
 * the other builds the model and fills the absence, overtime and computation-profile option lists
 * before making the dialog visible. Confirm validates the form, converts the edited data to an
 * entity and saves it through the shared timetable state. Both saving and cancelling close through
 * CloseAndNotify, which hides the dialog and passes the current timetable to the stored callback.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data.Timetables;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Shared.Extensions.Dto.Timetables;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Timetables.Timetable;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables;

public partial class TimetableEditDialog : ComponentBase
{
    #region Injects

    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
    [Inject] private IdProviderService IdProvider { get; set; } = null!;
    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;

    [Inject] private TimetablesSharedStateService TimetablesState { get; set; } = null!;
    [Inject] private BaseVoicesSharedStateService BaseVoicesState { get; set; } = null!;
    [Inject] private CustomComputationProfilesSharedStateService CustomComputationProfileState { get; set; } = null!;

    [Inject] private ITimetableRpc TimetableRpc { get; set; } = null!;

    #endregion


    /// <summary>
    /// Set on every Show call, so each opening of the dialog replaces the previous callback.
    /// </summary>
    private Action<DialogClosedResult, Timetable2>? _closedCallback;

    private TimetableEditDialogModel Model { get; set; } = new();

    private bool IsVisible { get; set; }
    private bool _defaultFocusSet;

    private AsFluentValidator Validator { get; set; } = null!;

    protected override void OnInitialized()
    {
    }

    /// <summary>
    /// Focuses the name input only on the first render after each Show, because Show clears the
    /// flag.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);
        if (_defaultFocusSet) return;

        _defaultFocusSet = true;
        CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
    }


    private async void ConfirmDialog()
    {
        var isValid = await Validator.ValidateAsync();

        if (!isValid) return;

        // Converts the model's data through its DTO form into an entity, then prepares it for
        // saving, before the wrapped save call.
        var timetableData = Model.TimetableData.ToDto().ToEntity();
        timetableData.PrepareForSave();

        var result = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing,
            async () =>
            {
                // Replaces the model's timetable with the saved one, so the closed callback
                // receives the saved entity.
                Model.Timetable = await TimetablesState.SaveEntityAsync(Model.Timetable, timetableData);
            }
        );

        // A non-null result from the wrapper keeps the dialog open instead of reporting Saved.
        if (result is not null) return;

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // An unmodified form closes at once; otherwise the unsaved-changes prompt closes the
        // dialog only through its confirm action.
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
            () => { CloseAndNotify(DialogClosedResult.Cancel); },
            null
        );
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();

        _closedCallback?.Invoke(result, Model.Timetable);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }


    /// <summary>
    /// Passes no callback to the other overload, so a dialog opened by id notifies no one when it
    /// closes.
    /// </summary>
    public async void Show(long idTimetable)
    {
        Timetable2? timetable = null;
        TimetableData? timetabledata = null;

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            async () =>
            {
                timetable = await TimetablesState.GetEntityAsync(idTimetable, false);
                timetabledata = await TimetableRpc.GetTimetableDataAsync(idTimetable);
            }
        );

        // If either load left its value null, the dialog is not shown.
        if (timetable is null || timetabledata is null) return;

        Show(timetable, timetabledata);
    }


    public async void Show(Timetable2 timetable, TimetableData timetableData,
        Action<DialogClosedResult, Timetable2>? closedCallback = null)
    {
        _defaultFocusSet = false;
        // Resets the generated ids before the model is rebuilt, so the name input's id is
        // generated again for the focus call.
        IdProvider.Reset();

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            async () =>
            {
                Model = new TimetableEditDialogModel(timetable, timetableData);

                var voices = await BaseVoicesState.GetEntitiesAsync();
                // Voices are split by type into absence and overtime option lists.
                Model.AbsenceVoices = voices.Where(o => o.VoiceType == BaseVoiceType2.Absence).ToValueLabels(false);
                Model.OvertimeVoices = voices.Where(o => o.VoiceType == BaseVoiceType2.Overtime).ToValueLabels(false);

                var customProfiles = await CustomComputationProfileState.GetEntitiesAsync();
                Model.CustomComputationProfiles = customProfiles.ToValueLabels();
            }
        );

        // Runs after the loading wrapper whatever it returned, so the dialog always becomes
        // visible.
        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }
}
