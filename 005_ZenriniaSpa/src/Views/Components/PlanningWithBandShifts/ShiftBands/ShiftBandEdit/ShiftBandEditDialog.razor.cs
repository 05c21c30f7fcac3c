/*
 * Dialog for creating or editing one shift band. Show builds a fresh model around the given band
 * and the timetable choices, stores the close callback and makes the dialog visible; the render
 * that follows moves focus to the code input. Confirm validates the model and saves it through the
 * shift band shared state, and Cancel asks before discarding changes. Both paths hide the dialog
 * and pass the result and the band to the callback.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.ShiftBands.ShiftBandEdit;

public partial class ShiftBandEditDialog : ComponentBase
{
    private ShiftBandEditDialogModel Model { get; set; } = new ShiftBandEditDialogModel();

    [Inject] private IAppCommonsService AppCommons { get; set; }

    [Inject] private IdProviderService IdProvider { get; set; }

    [Inject] private ICommonsJsInterop CommonsJs { get; set; }

    [Inject] private ShiftBandsSharedStateService ShiftBandsState { get; set; }

    [Inject] private TimetablesSharedStateService TimetablesState { get; set; }

    private bool IsVisible { get; set; }

    private AsFluentValidator Validator { get; set; }


    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);
        // This runs once per Show, because Show clears the flag; later re-renders leave focus
        // wherever the user put it.
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("code"), true);
        }
    }

    private async void ConfirmDialog()
    {
        if (!await Validator.ValidateAsync())
        {
            return;
        }

        var state = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
            async () =>
            {
                await ShiftBandsState.SaveEntityAsync(Model.ShiftBand);
            });

        // A non-null result skips closing, so the dialog stays open; only a null result leads to
        // the Saved notification.
        if (state != null) return;

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // Unmodified input closes at once; otherwise the dialog closes only if the confirmation
        // invokes its callback.
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
            () =>
            {
                CloseAndNotify(DialogClosedResult.Cancel);
            });
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        // The callback receives the same band instance that was passed to Show, on Cancel as well
        // as on Saved.
        _closedCallback?.Invoke(result, Model.ShiftBand);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    #region Public methods

    private async Task LoadModelDataAsync(ShiftBand2 shiftBand)
    {
        Model = new ShiftBandEditDialogModel(shiftBand);

        var timetables = await TimetablesState.GetEntitiesAsync();

        Model.Timetables = timetables.ToValueLabels();
    }


    public async void Show(
        ShiftBand2 shiftBand,
        Action<DialogClosedResult, ShiftBand2> closedCallback = null)
    {
        _defaultFocusSet = false;
        // Focus and id state are reset before the await, while the callback and visibility are set
        // only after the model has loaded, so the dialog becomes visible only once the timetable
        // options are in place.
        IdProvider.Reset();

        await LoadModelDataAsync(shiftBand);

        _closedCallback = closedCallback;
        IsVisible = true;

        StateHasChanged();
    }
    #endregion

    private bool _defaultFocusSet;
    private Action<DialogClosedResult, ShiftBand2> _closedCallback;
}
