/*
 * Drives a month-by-month planned-shift dashboard through an injected view model, wiring
 * navigation, save and two context menus to a chain of dialogs. OnInitialized calls ViewModel.Init
 * and subscribes to DataChanged so view-model changes re-render. OnInitializedAsync then loads
 * data under the application wait-and-catch wrapper, installs the cell context-menu callback on
 * the cascade data and builds the functions menu. Navigation and most function-menu actions first
 * await CanLeaveAsync, which asks before pending edits are dropped. Most dialog chains end by
 * reloading planned shifts, and Dispose clears the cell callback.
 */
#region Using Directives

using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Model.JsInterop;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Data;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Components.Controls;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Planning.Controls;
using Zenrinia.Spa.Views.Components.Planning.Dialogs.ExportPlanning;
using Zenrinia.Spa.Views.Components.Planning.Dialogs.ExternalEmployeeSelection;
using Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningConfigurationSelection;
using Zenrinia.Spa.Views.Components.Planning.PlanningShifts.PlanningGeneration;
using Zenrinia.Spa.Views.Components.Planning.PlanningShifts.RepairShiftAnomalies;
using Zenrinia.Spa.Views.Components.Planning.PlanningUnits.PlanningUnitSelection;
using Telerik.Blazor.Components;

#endregion

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts;

public sealed partial class PlanningDashboardComponent : IDisposable
{
    /// <summary>
    /// Values are stored numerically in ContextMenuItemModel.CommandType and compared back after a
    /// cast in HandleCellContextMenuClicked.
    /// </summary>
    private enum CellMenuItemType
    {
        DeleteExternalShift = 1
    }

    /// <summary>
    /// Each value becomes the CommandType of one item built in SetupFunctionMenuItems.
    /// HandleFunctionsContextMenuClicked casts it back and throws on any value without a case, so a
    /// new item needs both a value here and a case there.
    /// </summary>
    private enum FunctionsMenuItemType
    {
        PlanningShiftsGeneration = 1, AnomaliesCorrection = 2, AddExternalEmployee = 3,
        ExportToExcel = 4, DeletePlannedShifts = 5, CreateProcessingRequest = 6
    }

    #region Fields

    /// <summary>
    /// Holds the arguments of the last cell context-menu request so DeleteExternalShift, which runs
    /// later from the menu click, knows which shift was targeted. It is overwritten on each request
    /// and stays null until the first one.
    /// </summary>
    private CellContextMenuRequestedArgs _cellContextMenuRequestedArgs;

    #endregion

    #region Private Properties

    [Inject] private IAppCommonsService AppCommons { get; set; }

    [Inject] private ICommonsJsInterop JsInterop { get; set; }

    [Inject] private PlanningDashboardViewModel ViewModel { get; set; }

    #endregion

    #region Components

    private TelerikContextMenu<ContextMenuItemModel> CellContextMenu { get; set; }

    private TelerikContextMenu<ContextMenuItemModel> FunctionsContextMenu { get; set; }

    private PlanningGenerationDialog PlanningGenerationDialog { get; set; }

    private ExportPlanningDialog ExportPlanningDialog { get; set; }

    private ExternalEmployeeSelectionDialog ExternalEmployeeSelectionDialog { get; set; }

    private PlanningConfigurationSelectionDialog PlanningConfigurationSelectionDialog { get; set; }

    private MultiplePlanningUnitsSelectionDialog MultiplePlanningUnitsSelectionDialog { get; set; }

    private RepairShiftAnomaliesDialog RepairShiftAnomaliesDialog { get; set; }

    private TaskCompletionWaitDialog TaskCompletionWaitDialog { get; set; }

    #endregion

    #region Component Life Cycle

    /// <summary>
    /// Subscribing here, before OnInitializedAsync, means a DataChanged raised during the initial
    /// load already triggers a re-render.
    /// </summary>
    protected override void OnInitialized()
    {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            ViewModel.InitAsync);

        // Hands the cascade data a delegate back into this component, so a cell can request its
        // context menu; Dispose sets it back to null.
        ViewModel.CascadeData.CellContextMenuRequested = HandleCellContextMenuRequested;

        SetupFunctionMenuItems();
    }

    #endregion

    #region Component Event Handling

    private IEnumerable<ContextMenuItemModel> FunctionsMenuItems { get; set; } = Enumerable.Empty<ContextMenuItemModel>();

    private IEnumerable<ContextMenuItemModel> CellMenuItems { get; set; } = Enumerable.Empty<ContextMenuItemModel>();

    /// <summary>
    /// Stores the arguments, rebuilds CellMenuItems for the clicked shift, then opens the menu at
    /// the pointer, 10 pixels higher. StateHasChanged lets the new items bind.
    /// </summary>
    private void HandleCellContextMenuRequested(Microsoft.AspNetCore.Components.Web.MouseEventArgs e, CellContextMenuRequestedArgs args)
    {
        _cellContextMenuRequestedArgs = args;
        CreateCellMenuItems(args.PlannedShift);
        CellContextMenu.ShowAsync(e.ClientX, e.ClientY - 10);
        StateHasChanged();
    }

    /// <summary>
    /// Escape clears the day-row selection by passing null; every other key is ignored.
    /// </summary>
    private void HandleTableKeyDown(Microsoft.AspNetCore.Components.Web.KeyboardEventArgs args)
    {
        if (args.Key == "Escape")
        {
            ViewModel.CascadeData.SelectDayRow(null);
            StateHasChanged();
        }
    }

    /// <summary>
    /// Choosing the year already shown returns at once without the unsaved-changes prompt.
    /// Otherwise the move runs only after CanLeaveAsync, under the loading wrapper;
    /// HandleMonthChanged follows the same order.
    /// </summary>
    private async void HandleYearChanged(int year)
    {
        if (ViewModel.SelectedYear == year) { return; }
        if (!await CanLeaveAsync()) { return; }

        AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            async () => await ViewModel.MoveToYearAsync(year));
    }

    private async void HandleMonthChanged(int month)
    {
        if (ViewModel.SelectedMonth == month) { return; }
        if (!await CanLeaveAsync()) { return; }

        AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            async () => await ViewModel.MoveToMonthAsync(month));
    }

    /// <summary>
    /// Previous and next month have no same-value guard, so each click prompts whenever changes are
    /// pending.
    /// </summary>
    private async void HandlePreviousMonthClick()
    {
        if (!await CanLeaveAsync()) { return; }

        AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            ViewModel.MoveToPreviousMonthAsync);
    }

    private async void HandleNextMonthClick()
    {
        if (!await CanLeaveAsync()) { return; }

        AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            ViewModel.MoveToNextMonthAsync);
    }

    /// <summary>
    /// Turns the callback-based confirm dialog into an awaitable bool. With no changes it returns
    /// true without showing anything. Confirming calls AcceptChanges on the planning data and then
    /// resolves true. Declining resolves false, and every caller then stops. The task completes
    /// only when one of the two callbacks runs.
    /// </summary>
    private async Task<bool> CanLeaveAsync()
    {
        if (!ViewModel.HasChanges()) { return true; }

        TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
            () =>
            {
                ViewModel.CascadeData.PlanningData.AcceptChanges();
                tcs.SetResult(true);
            },
            () =>
            {
                tcs.SetResult(false);
            });

        return await tcs.Task;
    }

    /// <summary>
    /// Handler for ViewModel.DataChanged; it only re-renders and completes synchronously.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        StateHasChanged();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Reloads after a successful save so server-assigned state replaces local edits; after a failed
    /// save the edits stay, unsaved. The reload runs outside RunWaitAndCatchAsync, so its failures
    /// are not handled there.
    /// </summary>
    private async void HandleSaveButtonClicked()
    {
        var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing,
            ViewModel.SavePlannedShiftsAsync);
        // A non-null value from the wrapper means the save failed.
        if (error != null) { return; }

        await ViewModel.LoadPlannedShiftsAsync();
    }

    /// <summary>
    /// Same guard-then-confirm order as the year and month handlers. The unit change is a
    /// synchronous view-model call, while the simulation change below is awaited.
    /// </summary>
    private async void HandleIdSelectedPlanningUnitChanged(long? idPlanningUnit)
    {
        if (idPlanningUnit == ViewModel.IdSelectedPlanningUnit) { return; }
        if (!await CanLeaveAsync()) { return; }

        ViewModel.SetIdSelectedPlanningUnit(idPlanningUnit);
    }

    private async void HandleIdSelectedPlanningSimulationChanged(long? idPlanningSimulation)
    {
        if (idPlanningSimulation == ViewModel.IdSelectedPlanningSimulation) { return; }
        if (!await CanLeaveAsync()) { return; }

        await ViewModel.SetIdSelectedPlanningSimulationAsync(idPlanningSimulation);
    }

    private void HandleFunctionsButtonClicked()
    {
        // The button is located by this string. The menu opens with its left edge at the button's
        // X and its top at Y plus Height. For example, Y 40 and Height 32 place it at 72, just
        // under the button.
        BoundingClientRect buttonClientRect = JsInterop.GetBoundingClientRect("planning-dashboard__functions-button");

        FunctionsContextMenu.ShowAsync(buttonClientRect.X, buttonClientRect.Y + buttonClientRect.Height);
    }

    private void HandleCellContextMenuClicked(ContextMenuItemModel item)
    {
        // Only one cell command exists; any other CommandType is ignored.
        if (item.CommandType == (long)CellMenuItemType.DeleteExternalShift)
        {
            DeleteExternalShift();
        }
    }

    private void HandleFunctionsContextMenuClicked(ContextMenuItemModel item)
    {
        switch ((FunctionsMenuItemType)item.CommandType)
        {
            case FunctionsMenuItemType.AddExternalEmployee:
                AddExternalEmployee();
                break;
            case FunctionsMenuItemType.AnomaliesCorrection:
                ShowAnomaliesCorrection();
                break;
            case FunctionsMenuItemType.DeletePlannedShifts:
                DeletePlanningShifts();
                break;
            case FunctionsMenuItemType.ExportToExcel:
                ExportToExcel();
                break;
            case FunctionsMenuItemType.PlanningShiftsGeneration:
                GeneratePlanningShifts();
                break;
            case FunctionsMenuItemType.CreateProcessingRequest:
                CreateProcessingRequest();
                break;
            default:
                throw new InvalidOperationException();
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Joins the short date, formatted for the current culture, with the selected unit and
    /// simulation ids. The same day therefore gets a different key when either selection changes. A
    /// null id leaves its segment empty, producing adjacent hyphens.
    /// </summary>
    private string GetDayRowKey(DateTime date)
        => $"{date:d}-{ViewModel.IdSelectedPlanningUnit}-{ViewModel.IdSelectedPlanningSimulation}";

    /// <summary>
    /// A shift counts as external when its IdPlanningUnit differs from the selected unit. A shift
    /// of the selected unit, or having no stored request, returns without showing anything.
    /// </summary>
    private void DeleteExternalShift()
    {
        PlannedShift2 evento = _cellContextMenuRequestedArgs?.PlannedShift;

        PlannedShift2 externalShift = null;
        if (evento?.IdPlanningUnit != ViewModel.IdSelectedPlanningUnit)
        {
            externalShift = evento;
        }

        if (externalShift == null) { return; }

        ExternalShiftInfo shiftInfo = ViewModel.GetShiftInfo(externalShift);
        // The confirmation text is filled with the shift description, its planning unit and the
        // employee name from GetShiftInfo.
        string confirmMessage = string.Format(
            MainStrings.PlanningShifts_ConfirmDeleteExternalShift,
            shiftInfo.ShiftDescription, shiftInfo.PlanningUnit, shiftInfo.EmployeeName);

        AppCommons.GlobalDialogsState.ShowConfirm(
            confirmMessage,
            async () =>
            {
                // After the view model deletes or removes the shift, it is also dropped from the
                // local external list. This updates the grid without a full reload.
                await ViewModel.DeleteOrRemoveExternalShiftAsync(externalShift);

                // Elimina de la lista de External Shifts en local
                ViewModel.CascadeData.PlanningData.RemoveExternalShift(externalShift);
                StateHasChanged();
            });
    }

    /// <summary>
    /// Chains two dialogs: pick planning units, then export those units for the current simulation.
    /// Cancel in the selection dialog ends the chain.
    /// </summary>
    private async void ExportToExcel()
    {
        if (!await CanLeaveAsync()) { return; }

        MultiplePlanningUnitsSelectionDialog?.Show((res, idPlanningUnits) =>
        {
            if (res == DialogClosedResult.Cancel) { return; }

            ExportPlanningDialog?.Show(idPlanningUnits, ViewModel.IdSelectedPlanningSimulation, null);
        });
    }

    private async void ShowAnomaliesCorrection()
    {
        if (!await CanLeaveAsync()) { return; }

        // Finds the default configuration of the selected unit. SingleOrDefault yields null when
        // no entry matches and would throw if more than one did.
        long? idPlanningConfigurationDefault = ViewModel.CascadeData.PlanningUnits
            .Where(o => o.Key == ViewModel.IdSelectedPlanningUnit)
            .Select(o => o.Value.IdDefaultPlanningConfiguration)
            .SingleOrDefault();

        PlanningConfigurationSelectionDialog?.Show(
            MainStrings.Planning_AnomaliesCorrection,
            idPlanningConfigurationDefault,
            (dlg, idPlanningConfiguration1) =>
            {
                // Continues only on Ok with a unit still selected, since the unit id is passed as
                // a non-nullable value.
                if (dlg.Result != DialogResult.Ok || ViewModel.IdSelectedPlanningUnit == null) { return; }

                // An empty shift array is passed so the dialog works on the whole period.
                RepairShiftAnomaliesDialog?.Show(
                    ViewModel.IdSelectedPlanningUnit.Value, ViewModel.IdSelectedPlanningSimulation,
                    ViewModel.CascadeData.StartPeriod, ViewModel.CascadeData.EndPeriod,
                    idPlanningConfiguration1.Value,
                    Array.Empty<PlannedShift2>(),
                    dlg1 =>
                    {
                        if (dlg1.Result == DialogResult.Ok)
                        {
                            // Planned shifts are reloaded only when the repair dialog closes with
                            // Ok.
                            ViewModel.LoadPlannedShiftsAsync();
                        }
                    });
            });
    }

    /// <summary>
    /// The chosen employee is added locally as an external employee and the bound sorted collection
    /// is rebuilt. Planned shifts are then reloaded, so that employee's shifts appear. An id
    /// missing from AllEmployeesById is ignored.
    /// </summary>
    private async void AddExternalEmployee()
    {
        if (!await CanLeaveAsync()) { return; }

        ExternalEmployeeSelectionDialog?.Show(
            ViewModel.SelectedYear, ViewModel.SelectedMonth,
            (dlg, idSelectedEmployee) =>
            {
                if (dlg.Result != DialogResult.Ok || !idSelectedEmployee.HasValue) { return; }

                if (ViewModel.AllEmployeesById.TryGetValue(idSelectedEmployee.Value, out Employee2 employee))
                {
                    // Añade a la lista de empleados externos añadidos en local
                    ViewModel.CascadeData.AddExternalUserAddedEmployee(employee);

                    // Actualiza la colección con la que se hace el binding
                    ViewModel.CascadeData.UpdateSortedEmployeesCollection();

                    // Vuelve a cargar el planning
                    ViewModel.LoadPlannedShiftsAsync();
                }
            });
    }

    /// <summary>
    /// Order matters: the unsaved-changes prompt comes first, then a selected unit is required.
    /// With no simulation selected, an extra confirmation appears before the dialog; with a
    /// simulation, the dialog opens directly.
    /// </summary>
    private async void GeneratePlanningShifts()
    {
        if (!await CanLeaveAsync()) { return; }

        if (ViewModel.IdSelectedPlanningUnit == null) { return; }

        if (!ViewModel.IdSelectedPlanningSimulation.HasValue)
        {
            AppCommons.GlobalDialogsState.ShowConfirm(
                MainStrings.Planning_ConfirmModifyActualPlanning, ShowPlanningRealTimeGenerationDialog);
        }
        else
        {
            ShowPlanningRealTimeGenerationDialog();
        }
    }

    /// <summary>
    /// Callers have already checked that a unit is selected, so .Value is read here. Generation
    /// yields a task id that the wait dialog tracks, and the reload happens only if that task
    /// completed.
    /// </summary>
    private void ShowPlanningRealTimeGenerationDialog()
    {
        PlanningGenerationDialog?.ShowForRealTimePlanning(
            ViewModel.IdSelectedPlanningUnit.Value, ViewModel.IdSelectedPlanningSimulation,
            ViewModel.SelectedYear, ViewModel.SelectedMonth,
            (dlg, result) =>
            {
                if (dlg == DialogClosedResult.Cancel || result == null) { return; }

                TaskCompletionWaitDialog?.Show(
                    result.IdTask,
                    completed =>
                    {
                        if (completed)
                        {
                            ViewModel.LoadPlannedShiftsAsync();
                        }
                    });
            });
    }

    /// <summary>
    /// Checks for unsaved changes first, as generation does, since a created request reloads the
    /// planned shifts.
    /// </summary>
    private async void CreateProcessingRequest()
    {
        // Unlike generation, no unit is required here, because the units are picked in the next
        // dialog.
        if (!await CanLeaveAsync()) { return; }

        if (!ViewModel.IdSelectedPlanningSimulation.HasValue)
        {
            AppCommons.GlobalDialogsState.ShowConfirm(
                MainStrings.Planning_ConfirmModifyActualPlanning, SelectPlanningUnitsAndCreateProcessingRequest);
        }
        else
        {
            SelectPlanningUnitsAndCreateProcessingRequest();
        }
    }

    /// <summary>
    /// Cancel in either dialog ends the chain; otherwise planned shifts are reloaded once the
    /// generation dialog closes.
    /// </summary>
    private void SelectPlanningUnitsAndCreateProcessingRequest()
    {
        MultiplePlanningUnitsSelectionDialog?.Show((res, idPlanningUnits) =>
        {
            if (res == DialogClosedResult.Cancel) { return; }

            PlanningGenerationDialog?.ShowForPlanningTaskGeneration(
                idPlanningUnits,
                ViewModel.IdSelectedPlanningSimulation,
                dlg =>
                {
                    if (dlg == DialogClosedResult.Cancel) { return; }

                    ViewModel.LoadPlannedShiftsAsync();
                });
        });
    }

    /// <summary>
    /// No unsaved-changes check runs here. After confirmation the deletion runs under the
    /// Processing wrapper, and the reload follows whatever the wrapper returns.
    /// </summary>
    private void DeletePlanningShifts()
    {
        AppCommons.GlobalDialogsState.ShowConfirm(
            MainStrings.Planning_ConfirmShiftsDeletion,
            async () =>
            {
                await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                    RequestedOperationType.Processing,
                    async () =>
                    {
                        await ViewModel.DeleteCurrentPlanningAsync();
                    });

                ViewModel.LoadPlannedShiftsAsync();
            });
    }

    /// <summary>
    /// Built once after the initial load. The resulting array is never rebuilt, so the menu does
    /// not change with the selected unit or simulation.
    /// </summary>
    private void SetupFunctionMenuItems()
    {
        ContextMenuItemModel addExternalEmployee = new ContextMenuItemModel
        {
            CommandType = (int)FunctionsMenuItemType.AddExternalEmployee,
            IconClass = CssClasses.Success("fas fa-plus"),
            Text = MainStrings.PlanningFunctions_AddExternalEmployee
        };

        ContextMenuItemModel anomaliesCorrection = new ContextMenuItemModel
        {
            CommandType = (int)FunctionsMenuItemType.AnomaliesCorrection,
            IconClass = CssClasses.Warning("fas fa-wrench"),
            Text = MainStrings.PlanningFunctions_AnomaliesCorrection
        };

        ContextMenuItemModel deleteCurrentPlanning = new ContextMenuItemModel
        {
            CommandType = (int)FunctionsMenuItemType.DeletePlannedShifts,
            IconClass = CssClasses.Danger("fas fa-trash-alt"),
            Text = MainStrings.PlanningFunctions_DeletePlannedShifts
        };

        ContextMenuItemModel exportToExcel = new ContextMenuItemModel
        {
            CommandType = (int)FunctionsMenuItemType.ExportToExcel,
            IconClass = CssClasses.Success("fas fa-file-excel"),
            Text = AppStrings.Commons_ExportToExcel
        };

        ContextMenuItemModel planningShiftsGeneration = new ContextMenuItemModel
        {
            CommandType = (int)FunctionsMenuItemType.PlanningShiftsGeneration,
            IconClass = CssClasses.Info("fas fa-cog"),
            Text = MainStrings.PlanningFunctions_PlanningShiftsGeneration
        };

        ContextMenuItemModel createProcessingRequest = new ContextMenuItemModel
        {
            CommandType = (int)FunctionsMenuItemType.CreateProcessingRequest,
            IconClass = CssClasses.Info("fas fa-cog"),
            Text = AppStrings.Commons_ProcessingRequest + "..."
        };

        // This list order is the display order; the separator sits between delete and export.
        List<ContextMenuItemModel> items =
            new List<ContextMenuItemModel>
            {
                planningShiftsGeneration, anomaliesCorrection, createProcessingRequest,
                addExternalEmployee, deleteCurrentPlanning,
                ContextMenuItemModel.CreateSeparator(), exportToExcel
            };

        FunctionsMenuItems = items.Where(o => o != null)
            .Select(o => o)
            .ToArray();
    }

    /// <summary>
    /// The only cell item is the delete entry, and it is added only for a shift from another
    /// planning unit. That unit's name falls back to "???" when it is not found among
    /// PlanningUnits. A null shift or a shift of the selected unit leaves the list empty.
    /// </summary>
    private void CreateCellMenuItems(PlannedShift2 plannedShift)
    {
        List<ContextMenuItemModel> items = new List<ContextMenuItemModel>();

        if (plannedShift != null)
        {
            if (plannedShift.IdPlanningUnit != ViewModel.IdSelectedPlanningUnit)
            {
                string nombrePlanningUnit = ViewModel.CascadeData.PlanningUnits
                    .Where(o => o.Key == plannedShift.IdPlanningUnit)
                    .Select(o => o.Value)
                    .FirstOrDefault()?.Name ?? "???";

                ContextMenuItemModel deleteItem = new ContextMenuItemModel
                {
                    CommandType = (int)CellMenuItemType.DeleteExternalShift,
                    IconClass = "fas fa-trash-alt as-color-danger",
                    Text =
                        string.Format(
                            MainStrings.PlanningFunctions_DeleteExternalShiftOnUnit, nombrePlanningUnit)
                };

                items.Add(deleteItem);
            }
        }

        CellMenuItems = items.Where(o => o != null)
            .Select(o => o)
            .ToArray();
    }

    public void Dispose()
    {
        // Clearing the delegate stops the cascade data from calling back into this component once
        // it is gone.
        ViewModel.CascadeData.CellContextMenuRequested = null;
    }

    #endregion
}
