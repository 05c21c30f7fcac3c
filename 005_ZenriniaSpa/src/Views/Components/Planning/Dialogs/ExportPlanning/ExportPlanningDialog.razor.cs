/*
 * Code-behind for a dialog that exports planned shifts for one calendar month to an Excel file.
 * Show resets per-opening state, loads the model and the planning-simulation choices, and then
 * makes the dialog visible. The first render after that moves focus to the name input. Confirm
 * validates the form, runs the export RPC inside the application's wait-and-catch wrapper and
 * starts the download. Confirm and cancel both close through CloseAndNotify, which reports the
 * outcome to the caller's callback.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Planning.PlannedShift;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

#pragma warning disable CA1416

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.ExportPlanning
{
    public partial class ExportPlanningDialog
    {
        /// <summary>
        /// Show clears this and the next render sets it, so the name input gets focus once per
        /// opening rather than on every re-render.
        /// </summary>
        private bool _defaultFocusSet;

        #region View Events

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("name")}");
            }
        }

        #endregion

        #region View Actions

        private async void ConfirmDialog()
        {
            // A failed validation returns without closing, so the errors stay on screen.
            if (!Validator.Context.Validate())
            {
                return;
            }

            // The export covers the whole selected month, from its first day to the day
            // GetEndOfMonth returns; month 2 gives the 1st through the last day of February of the
            // selected year.
            var fromDate = new DateTime(Model.YearSelected, Model.MonthSelected, 1);
            var toDate = fromDate.GetEndOfMonth();
            // The wrapper's return value marks failure: a non-null value keeps the dialog open.
            var operationApiFailed = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
               RequestedOperationType.Processing, async () =>
               {
                   await Task.CompletedTask;
                   var fileResult = await PlannedShiftRpc.ExportPlanningToExcelAsync(AppCommons.AppContext.IdCompany,
                       Model.IdPlanningSimulation,
                       fromDate,
                       toDate,
                       Model.IdPlanningUnits,
                       Model.ExportExternalShifts,
                       Model.CreateAsProcessTask);

                   // If the RPC returns no file, nothing is downloaded, but the dialog still
                   // closes as Saved.
                   if (fileResult != null)
                   {
                       UrlService.DownloadFile(fileResult.Ticket);
                   }
               });

            if (operationApiFailed != null)
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // When there are unsaved edits, the user must confirm first, and the dialog closes as
            // Cancel only after they agree.
            if (Validator.Context.IsModified())
            {
                AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => { CloseAndNotify(DialogClosedResult.Cancel); });
            }
            else
            {
                CloseAndNotify(DialogClosedResult.Cancel);
            }
        }

        #endregion

        #region Helpers

        private void CloseAndNotify(DialogClosedResult result)
        {
            // The dialog is hidden before the optional callback is invoked, so the callback runs
            // with the dialog already invisible.
            Hide();
            _closedCallback?.Invoke(result);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        private async Task LoadModelDataAsync(IEnumerable<long> idPlanningUnits, long? idPlanningSimulation)
        {
            // The end of the current month plus one day is the first day of next month, so any day
            // in December gives January of the following year.
            var todayNextMonthEnd = UtilDateTime.Today.GetEndOfMonth().AddDays(1);
            Model = new ExportPlanningDialogModel(idPlanningUnits)
            {
                IdPlanningSimulation = idPlanningSimulation,
                YearSelected = todayNextMonthEnd.Year,
                MonthSelected = todayNextMonthEnd.Month
            };

            var planningSimulations = await PlanningSimulationsState.GetEntitiesAsync();
            // The simulation choices are filled in after Model is replaced, so each opening
            // reloads them from the shared state.
            Model.PlanningSimulations = planningSimulations.ToValueLabels();
        }

        #endregion

        #region Public Methods

        public async void Show(IEnumerable<long> idPlanningUnits, long? idPlanningSimulation, Action<DialogClosedResult> closedCallback = null)
        {
            _closedCallback = closedCallback;
            _defaultFocusSet = false;

            // The id provider is reset before the new model renders; OnAfterRender later asks it
            // for the id of the name input.
            IdProvider.Reset();

            // The dialog becomes visible only after the model and the simulation list have
            // finished loading.
            await LoadModelDataAsync(idPlanningUnits, idPlanningSimulation);
            IsVisible = true;
            StateHasChanged();
        }

        #endregion

        #region Fields and Properties

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }

        [Inject]
        private PlanningSimulationsSharedStateService PlanningSimulationsState { get; set; }

        [Inject]
        private IPlannedShiftRpc PlannedShiftRpc { get; set; }

        [Inject]
        private IUrlService UrlService { get; set; }

        private bool IsVisible { get; set; }

        private AsFluentValidator Validator { get; set; }

        private ExportPlanningDialogModel Model { get; set; } = new();

        /// <summary>
        /// Each Show call sets this; it may be null, and then closing notifies no one.
        /// </summary>
        private Action<DialogClosedResult> _closedCallback;

        #endregion


    }
}
