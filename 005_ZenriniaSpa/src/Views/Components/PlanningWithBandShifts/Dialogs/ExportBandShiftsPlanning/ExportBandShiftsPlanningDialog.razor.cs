/*
 * Runs a dialog that exports a planning simulation for one month to an Excel file. Show resets the
 * focus flag and generated ids, rebuilds the model with the available simulations, and only then
 * makes the dialog visible. On confirm, the model is validated, the chosen month is turned into a
 * date range, the export runs through the RPC client, and the resulting file is downloaded. Every
 * close path hides the dialog before invoking the callback passed to Show, with either Saved or
 * Cancel.
 */
using Microsoft.AspNetCore.Components;

using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Rpc;
using Zenrinia.Spa.Rpc.Data;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.PlannedBandShift;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Validation;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.Dialogs.ExportBandShiftsPlanning;

public partial class ExportBandShiftsPlanningDialog {
    private ExportBandShiftsPlanningDialogModel Model { get; set; } = new();

    private Action<DialogClosedResult>? _closedCallback;
    private bool _defaultFocusSet;

    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
    [Inject] private IdProviderService IdProvider { get; set; } = null!;
    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;
    [Inject] private PlanningSimulationsSharedStateService PlanningSimulationsState { get; set; } = null!;
    [Inject] private IPlannedBandShiftRpc PlannedBandShiftRpc { get; set; } = null!;
    [Inject] private IUrlService UrlService { get; set; } = null!;
    private bool IsVisible { get; set; }
    private AsFluentValidator Validator { get; set; } = null!;

    protected override void OnAfterRender(bool firstRender) {
        base.OnAfterRender(firstRender);
        // The flag makes focus happen once per Show, on the first render after it, not on every
        // later render.
        if (!_defaultFocusSet) {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("name")}", true);
        }
    }

    private async void ConfirmDialog() {
        // If validation fails, the dialog stays open.
        if (!Validator.Context.Validate()) {
            return;
        }

        // Covers the whole selected month. For example, month 3 gives the first day of month 3 as
        // fromDate and the end of that month as toDate.
        var fromDate = new DateTime(Model.YearSelected, Model.MonthSelected, 1);
        var toDate = UtilDateTime.GetEndOfMonth(fromDate);

        var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () => {
            FileGenerationResult source = await PlannedBandShiftRpc.ExportPlanningToExcelAsync(AppCommons.AppContext.IdCompany, Model.IdPlanningSimulation, fromDate, toDate, Model.IdPlanningUnits);
            UrlService.DownloadFile(source.Ticket);
        });
        // A non-null exception means the export or download failed, so the dialog stays open and
        // the callback is not invoked.
        if (exception != null) {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog() {
        // An unmodified form closes at once. Otherwise the user must confirm discarding changes,
        // and the dialog closes only through that confirmation.
        if (!Validator.Context.IsModified()) {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
            () => {
                CloseAndNotify(DialogClosedResult.Cancel);
            }
        );
    }

    private void CloseAndNotify(DialogClosedResult result) {
        Hide();
        _closedCallback?.Invoke(result);
    }

    private void Hide() {
        IsVisible = false;
        StateHasChanged();
    }

    private async Task LoadModelDataAsync(IEnumerable<long> idPlanningUnits) {
        // Replacing the model discards earlier selections and resets the month to its default.
        Model = new(idPlanningUnits);

        var planningSimulations = await PlanningSimulationsState.GetEntitiesAsync();
        Model.PlanningSimulations = planningSimulations!.ToValueLabels();
    }

    public async void Show(IEnumerable<long> idPlanningUnits, Action<DialogClosedResult>? closedCallback = null) {
        _closedCallback = closedCallback;
        _defaultFocusSet = false;
        // Ids are reset before loading and rendering, so the focus selector matches the ids of
        // this showing.
        IdProvider.Reset();

        await LoadModelDataAsync(idPlanningUnits);

        // The dialog becomes visible only after the simulations have loaded.
        IsVisible = true;
        StateHasChanged();
    }
}
