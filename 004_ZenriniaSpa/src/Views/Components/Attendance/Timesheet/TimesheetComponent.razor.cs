/*
 * Drives an attendance timesheet screen in Blazor. It wires UI events to an injected
 * TimesheetViewModel and re-renders whenever the view model raises DataChanged. The UI events are
 * month, year and employee navigation, the category filter, context menus, double-clicks on cells
 * and closing dialogs. OnInitialized builds the menu items, subscribes to DataChanged and calls
 * Init; OnInitializedAsync then builds the cascade data and runs InitAsync. Most loading handlers
 * follow one order: run the view model call through the facade's RunWaitAndCatchAsync, then call
 * StateHasChanged. Context-menu actions take no arguments; they read the last clicked day,
 * clocking and result and the last shown menu type, which are stored before the menu opens.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Dto.Application;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Extensions;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Model.JsInterop;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Components.Application.Dialogs;
using Zenrinia.Spa.Views.Components.Attendance.Dialogs;
using Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsenceProofsCreation;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.AssignTimetable;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ClockingDelete;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ClockingEdit;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayClockingsEdit;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayResultsEdit;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ReplaceResultsInSelection;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ResultEdit;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.TimesheetTotals;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.WorkingDayEdit;
using Zenrinia.Spa.Views.Components.Attendance.Totalizers.Dialogs;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Reporting.Attendance;
using static Zenrinia.Spa.Model.Commons.ContextMenuItemModel;
using static Zenrinia.Spa.Resources.DomainModelEnumStrings;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet
{
    public sealed partial class TimesheetComponent : ComponentBase
    {
        #region Fields

        /// <summary>
        /// One-shot flag read by ShouldRender. When it is set, the next render is skipped and the
        /// flag is cleared, so each setting suppresses exactly one render.
        /// </summary>
        private bool _preventRenderUI;
        private bool _shiftPressedOnShowContextMenu;

        /// <summary>
        /// The last clicked day, clocking and result are shared state for the menu handlers below,
        /// which read them instead of receiving arguments. The double-click handlers set the
        /// clicked item and null the other one, so a result action never sees a stale clocking and
        /// a clocking action never sees a stale result.
        /// </summary>
        private TimesheetDayData? _lastClickedTimesheetDayData;
        private Gallerio.Zenrinia.DomainModel.Attendance.Clocking2? _lastClickedClocking;
        private Gallerio.Zenrinia.DomainModel.Attendance.CurrentResult2? _lastClickedResult;
        private int _lastClickedClockingColIndex;
        private long? _idWorkingDayCopiedResults;
        private long? _idWorkingDayCopiedClockings;

        /// <summary>
        /// Decides which item-type enum HandleContextMenuClicked casts CommandType to. It must
        /// match the menu actually shown; otherwise the same command number would be read as an
        /// item of a different menu.
        /// </summary>
        private ContextMenuType _lastShownContextMenuType;

        // Menu items
        private ContextMenuItemModel DayMenuItem_SetWorkingDayAsManual;
        private ContextMenuItemModel DayMenuItem_SetWorkingDayAsAutomatic;
        private ContextMenuItemModel DayMenuItem_SetAsNotRecalculated;
        private ContextMenuItemModel DayMenuItem_PasteResults;
        private ContextMenuItemModel DayMenuItem_PasteClockings;
        private ContextMenuItemModel DayMenuItem_ComputeWorkingDay;
        private ContextMenuItemModel DayMenuItem_AddAbsenceProof;
        private ContextMenuItemModel DayMenuItem_DeselectAll;
        private ContextMenuItemModel DayMenuItem_SelectAll;
        private ContextMenuItemModel DayMenuItem_SelectAllManualDays;
        private ContextMenuItemModel DayMenuItem_AuthorizeAllOvertime;
        private ContextMenuItemModel DayMenuItem_AuthorizeOvertime;
        private ContextMenuItemModel DayMenuItem_EditWorkingDay;
        private ContextMenuItemModel DayMenuItem_OpenTimetable;

        private ContextMenuItemModel ClockingMenuItem_AddClocking;
        private ContextMenuItemModel ClockingMenuItem_DeleteClocking;
        private ContextMenuItemModel ClockingMenuItem_EditClocking;
        private ContextMenuItemModel ClockingMenuItem_EditAllClockings;
        private ContextMenuItemModel ClockingMenuItem_ManageClockingJobAttachments;
        private ContextMenuItemModel ClockingMenuItem_ShowDisabledClockings;
        private ContextMenuItemModel ClockingMenuItem_ShowGeolocationMap;

        private ContextMenuItemModel ResultMenuItem_DeleteResult;
        private ContextMenuItemModel ResultMenuItem_EditResult;
        private ContextMenuItemModel ResultMenuItem_EditAllResults;

        /// <summary>
        /// These items are held as fields so HandleEmployeesOptionsButtonClick can toggle each
        /// one's Disabled flag just before the menu opens.
        /// </summary>
        private ContextMenuItemModel EmployeesOptionsMenuItem_OrderByName;
        private ContextMenuItemModel EmployeesOptionsMenuItem_OrderByQualification;
        private ContextMenuItemModel EmployeesOptionsMenuItem_ShowOnlyWithAnomaliesInPeriod;
        private ContextMenuItemModel EmployeesOptionsMenuItem_ShowAll;
        #endregion

        #region Dependency Injected

        [Inject]
        private Microsoft.Extensions.Logging.ILogger<TimesheetComponent> Logger { get; set; }
        [Inject]
        private IAppCommonsService AppCommons { get; set; }
        /// <summary>
        /// Holds the timesheet state (selected employee, year, month, sorting and filter) and
        /// performs the loads and saves. The component reads ViewModel.Data and re-renders on the
        /// view model's DataChanged event.
        /// </summary>
        [Inject]
        private TimesheetViewModel ViewModel { get; set; }
        [Inject]
        private ICommonsJsInterop JsInterop { get; set; }
        [Inject]
        private GraphicSettingsSharedStateService GraphicSettingsState { get; set; }
        [Inject]
        private UsersSharedStateService UsersState { get; set; }
        #endregion

        #region Parameters

        [Parameter]
        public Action<long> OnOpenTimetable { get; set; }

        /// <summary>
        /// Receives the selected employee id. HandleEmployeesOptionsContextMenuClicked invokes it
        /// only when that id is greater than zero.
        /// </summary>
        [Parameter]
        public Action<long> OnOpenEmployee {get;set;}
        #endregion

        #region Components

        /// <summary>
        /// Every call on this combo uses the null-conditional operator, so the handlers still run
        /// while it is not assigned.
        /// </summary>
        public AsComboBox<ValueLabelItem, long> EmployeesComboBox { get; set; }

        #endregion

        #region Fields

        /// <summary>
        /// Built in OnInitializedAsync from the JS interop, the graphic settings and a dictionary
        /// of user ids to labels. It stays null until that await completes.
        /// </summary>
        private TimesheetCascadeData CascadeData { get; set; }   //Aqui estão os dados usados nas cascadas das combobox

        /// <summary>
        /// Mirrors the category value last passed to ViewModel.SetEmployeesCategoryFilterAsync.
        /// </summary>
        private long? IdSelectedEmployeeCategory { get; set; }

        /// <summary>
        /// Set to the with-anomalies class when the anomalies filter is chosen and cleared to null
        /// by the show-all option.
        /// </summary>
        private string EmployeesComboboxCss { get; set; }

        #endregion

        #region Components

        //ContextMenu do cabeçalho do componente
        private TelerikContextMenu<ContextMenuItemModel> ContextMenu { get; set; }

        //Totalizadores
        private SingleEmployeeTotalizersDialog SingleEmployeeTotalizersDialog { get; set; }

        //Attachments Management
        private AttachmentsManagementDialog AttachmentsManagementDialog { get; set; }

        //Justificativas (Absence Proofs Creation)
        private AbsenceProofsCreationDialog AbsenceProofsCreationDialog { get; set; }

        private IEnumerable<ContextMenuItemModel> MenuItems { get; set; }    //Elementos do Menu do componente
        #endregion

        #region ContextMenu's
        // Todos os menus instanciados como componentes
        private TelerikContextMenu<ContextMenuItemModel> FunctionsContextMenu { get; set; }
        private TelerikContextMenu<ContextMenuItemModel> EmployeesOptionsContextMenu { get; set; }

        // Menu items das funções
        private IEnumerable<ContextMenuItemModel> FunctionsMenuItems { get; set; }

        // Menu items das opções da lista de funcionários
        private IEnumerable<ContextMenuItemModel> EmployeesOptionsMenuItems { get; set; }
        #endregion

        #region Dialogs
        //Os Dialogs de cada tela

        private ClockingDeleteDialog ClockingDeleteDialog { get; set; }
        private ClockingEditDialog ClockingEditDialog { get; set; }
        private DayClockingsEditDialog DayClockingsEditDialog { get; set; }
        private DayResultsEditDialog DayResultsEditDialog { get; set; }
        private ConfirmDialog ConfirmDialog { get; set; }
        private ResultEditDialog ResultEditDialog { get; set; }
        private NoteEditDialog NoteEditDialog { get; set; }
        private DisabledClockingsDialog DisabledClockingsDialog { get; set; }
        private WeeklyTimesheetReportDialog WeeklyTimesheetReportDialog { get; set; }
        private MonthlyTimesheetReportDialog MonthlyTimesheetReportDialog { get; set; }
        private ReplaceResultsInSelectionDialog ReplaceResultsInSelectionDialog { get; set; }
        private AssignTimetableDialog AssignTimetableDialog { get; set; }
        private TimeQuantityDialog TimeQuantityDialog { get; set; }
        private WorkingDayEditDialog WorkingDayEditDialog { get; set; }
        private GeolocationMapDialog GeolocationMapDialog { get; set; }
        private TimesheetTotalsDialog TimesheetTotalsDialog { get; set; }
        private LogTextDialog LogTextDialog { get; set; }
        #endregion

        #region Lifecycle

        /// <summary>
        /// Subscribing to DataChanged before calling ViewModel.Init means any change raised from
        /// Init onward already triggers a re-render.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Only the day, clocking, result and function menus depend on Settings.CanEdit. The
            // employee options menu is built for every user.
            if (Settings.CanEdit)
            {
                SetupDayMenuItems();
                SetupClockingMenuItems();
                SetupResultMenuItems();
                SetupFunctionMenuItems();
            }
            SetupEmployeesOptionsMenuItems();

            ViewModel.DataChanged += HandleViewModelDataChanged;
            ViewModel.Init();
        }

        /// <summary>
        /// Blazor runs this after OnInitialized. Data-driven parts of the markup must cope with
        /// CascadeData and the view model data not being loaded during the first render.
        /// </summary>
        protected async override Task OnInitializedAsync()
        {
            var graphicSettings = await GraphicSettingsState.GetGraphicSettingsAsync();
            var usuarios = await UsersState.GetEntitiesAsync();
            // Users become value/label pairs keyed by Value.Value. ToDictionary throws on a
            // duplicate key, and reading .Value throws if a pair's Value is null.
            var dicUsuarios = usuarios.ToValueLabels().ToDictionary(o => o.Value.Value, o=>o.Label);

            CascadeData = new TimesheetCascadeData(JsInterop, graphicSettings, dicUsuarios);

            // The view model's asynchronous load goes through the same facade wrapper, with the
            // LoadingData operation type, that the navigation handlers use.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.InitAsync);

            EmployeesComboBox?.Rebind(); //Re-bind opcional, por conta do select inicial, não é necessário.
        }

        /// <summary>
        /// For example, HandleEmployeeValueChanged(0) sets the flag. The render Blazor attempts
        /// after that handler returns false and clears the flag, and the following render proceeds
        /// normally.
        /// </summary>
        protected override bool ShouldRender()
        {
            if (_preventRenderUI)
            {
                _preventRenderUI = false;
                return false;
            }
            return true;
        }
        /// <summary>
        /// StateHasChanged is synchronous, so the handler returns an already completed task to fit
        /// the view model's event signature.
        /// </summary>
        private Task HandleViewModelDataChanged()
        {
            StateHasChanged();
            return Task.CompletedTask;
        }
        #endregion

        #region Event Handlers: Topo

        /// <summary>
        /// The property is stored first, then the view model is reloaded with the same value, then
        /// the component re-renders so the filter and the employee list agree.
        /// </summary>
        private async Task HandleIdSelectedEmployeeCategoryChanged(long? value)
        {
            IdSelectedEmployeeCategory = value;

            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, () => ViewModel.SetEmployeesCategoryFilterAsync(value));

            StateHasChanged();
        }
        /// <summary>
        /// Opens the functions menu directly below its button. X is the button's left edge and Y is
        /// its top plus its height; a button at Y 40 that is 32 high opens the menu at Y 72.
        /// </summary>
        private async void HandleFunctionsButtonClicked(MouseEventArgs e)
        {
            var boundingClientRect = JsInterop.GetBoundingClientRect("as-timesheet__functions-button");
            await FunctionsContextMenu.ShowAsync(boundingClientRect.X, boundingClientRect.Y + boundingClientRect.Height);
        }
        /// <summary>
        /// Casts CommandType to FunctionsMenuItemType and calls the helper of the same name. A
        /// value matching no case does nothing.
        /// </summary>
        private async Task HandleFunctionsContextMenuClicked(ContextMenuItemModel item)
        {
            switch ((FunctionsMenuItemType)item.CommandType)
            {
                case FunctionsMenuItemType.AddResultInSelection:
                    AddResultInSelection();
                    break;

                case FunctionsMenuItemType.AssignTimetablesToSelection:
                    AssignTimetablesToSelection();
                    break;

                case FunctionsMenuItemType.Compute:
                    Compute();
                    break;

                case FunctionsMenuItemType.ComputeAndRecalculate:
                    ComputeAndRecalculate();
                    break;

                case FunctionsMenuItemType.PrintMonthlyTimesheet:
                    PrintMonthlyTimesheet();
                    break;

                case FunctionsMenuItemType.PrintWeeklyTimesheet:
                    PrintWeeklyTimesheet();
                    break;

                case FunctionsMenuItemType.Recalculate:
                    Recalculate();
                    break;

                case FunctionsMenuItemType.ReplaceResultsInSelection:
                    ReplaceResultsInSelection();
                    break;
            }
            await Task.CompletedTask;
        }
        /// <summary>
        /// Sorting changes are synchronous view model calls. Filter changes are awaited and also
        /// swap the combo's CSS class, so the combo shows when the anomalies filter is on.
        /// </summary>
        private async Task HandleEmployeesOptionsContextMenuClicked(ContextMenuItemModel item)
        {
            switch ((EmployeesOptionsMenuItemType)item.CommandType)
            {
                case EmployeesOptionsMenuItemType.OrderByName:
                    ViewModel.SetEmployeesSorting(EmployeesSorting.ByName);
                    break;

                case EmployeesOptionsMenuItemType.OrderByQualification:
                    ViewModel.SetEmployeesSorting(EmployeesSorting.ByQualificationAndName);
                    break;

                case EmployeesOptionsMenuItemType.ShowOnlyWithAnomaliesInPeriod:
                    await ViewModel.SetEmployeesFilterAsync(EmployeesFilter.WithAnomalies);
                    EmployeesComboboxCss = "employees-combo--with-anomalies";
                    break;

                case EmployeesOptionsMenuItemType.ShowAll:
                    await ViewModel.SetEmployeesFilterAsync(EmployeesFilter.None);
                    EmployeesComboboxCss = null;
                    break;

                case EmployeesOptionsMenuItemType.OpenEmployeeDialog:
                {
                    // Zero or a negative id means no employee is selected, so the callback is not
                    // invoked.
                    if (ViewModel.Data.IdSelectedEmployee > 0)
                    {
                        OnOpenEmployee?.Invoke(ViewModel.Data.IdSelectedEmployee);
                    }
                }
                break;
            }
            await Task.CompletedTask;
        }
        /// <summary>
        /// Month and employee navigation share one pattern: the move runs inside the LoadingData
        /// wrapper, and StateHasChanged runs after the wrapper returns.
        /// </summary>
        private async Task HandlePreviousMonthClick()
        {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, () => ViewModel.MoveToPreviousMonthAsync());
            StateHasChanged();
        }
        private async Task HandleNextMonthClick()
        {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, () => ViewModel.MoveToNextMonthAsync());

            StateHasChanged();
        }
        private async Task HandlePreviousEmployeeClick()
        {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, () => ViewModel.MoveToPreviousEmployeeAsync());

            StateHasChanged();
        }
        /// <summary>
        /// Unlike the previous-employee handler, this one rebinds the combo before the move starts.
        /// </summary>
        private async Task HandleNextEmployeeClick()
        {
            EmployeesComboBox?.Rebind(); //O novo dataitem pode conter valores idênticos ao anterior e isto causaria scrolling no combobox.

            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                await ViewModel.MoveToNextEmployeeAsync();
            });

            StateHasChanged();
        }
        /// <summary>
        /// The item matching the current sorting and the item matching the current filter are
        /// disabled, so only a different choice can be made. With sorting ByName and filter None,
        /// "order by name" and "show all" are disabled, while the qualification and anomalies items
        /// stay enabled. Reassigning the item list afterwards hands the menu the updated items.
        /// </summary>
        private async Task HandleEmployeesOptionsButtonClick()
        {
            EmployeesOptionsMenuItem_OrderByName.Disabled = ViewModel.Data.CurrentEmployeesSorting == EmployeesSorting.ByName;
            EmployeesOptionsMenuItem_OrderByQualification.Disabled = ViewModel.Data.CurrentEmployeesSorting == EmployeesSorting.ByQualificationAndName;
            EmployeesOptionsMenuItem_ShowAll.Disabled = ViewModel.Data.CurrentEmployeesFilter == EmployeesFilter.None;
            EmployeesOptionsMenuItem_ShowOnlyWithAnomaliesInPeriod.Disabled = ViewModel.Data.CurrentEmployeesFilter == EmployeesFilter.WithAnomalies;
            EmployeesOptionsMenuItems = _employeesOptionsMenuItems;

            var boundingClientRect = JsInterop.GetBoundingClientRect("as-timesheet__employees-options-button");
            await EmployeesOptionsContextMenu.ShowAsync(boundingClientRect.X, boundingClientRect.Y + boundingClientRect.Height);
        }
        /// <summary>
        /// Refresh reuses the full reload, which also shows the data-updated toast.
        /// </summary>
        private Task HandleRefreshClick() => ReloadTimesheetDataAsync();
        /// <summary>
        /// An id of 0 from the combo changes nothing and suppresses the render that follows.
        /// Choosing the employee already selected is also ignored, which avoids a reload and a
        /// render.
        /// </summary>
        private async Task HandleEmployeeValueChanged(long idEmployee)
        {
            if (idEmployee == 0)
            {
                _preventRenderUI = true;
                return;
            }
            if (idEmployee != ViewModel.Data.IdSelectedEmployee)
            {
                await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
                {
                    await ViewModel.SetIdSelectedEmployeeAsync(idEmployee);
                });

                StateHasChanged();
            }
        }

        /// <summary>
        /// The year always reloads, while the month handler returns early when the month is
        /// unchanged.
        /// </summary>
        private async Task HandleYearValueChanged(int year)
        {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, () => ViewModel.SetYearSelected(year));

            StateHasChanged();
        }
        private async Task HandleMonthValueChanged(int month)
        {
            if (month == ViewModel.Data.SelectedMonth) { return; }
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, () => ViewModel.SetMonthSelected(month));
            StateHasChanged();
        }

        //Totalizers
        private void HandleShowTotalsClick()
        {
            // Passes the current employee, year and month. If the dialog reference is null,
            // nothing happens.
            TimesheetTotalsDialog?.Show(ViewModel.Data.IdSelectedEmployee, ViewModel.Data.SelectedYear, ViewModel.Data.SelectedMonth);
        }
        /// <summary>
        /// Instead of RunWaitAndCatchAsync, this handler manages the spinner itself. The finally
        /// block hides it on success, on failure (logged with an error toast) and when no employee
        /// is selected.
        /// </summary>
        private async Task HandleShowTotalizersClick()
        {
            AppCommons.ApplicationStateFacade.ShowSpinner();
            try
            {
                var selectedEmployee = ViewModel.GetSelectedEmployee();
                if (selectedEmployee is not null)
                {
                    // The target date is the end of the selected month, capped at today. If today
                    // is 10 March and March is selected, it is 10 March; if February of an earlier
                    // year is selected, it is the last day of that February.
                    DateTime dtAlvo = UtilDateTime.GetEndOfMonth(ViewModel.Data.SelectedYear, ViewModel.Data.SelectedMonth);
                    if (dtAlvo > UtilDateTime.Today) { dtAlvo = UtilDateTime.Today; }

                    //Considera o desligamento, caso seja neste mês, para que o totalizador não
                    //considere dados depois do desligamento.
                    if (!UtilDateTime.IsZeroDate(selectedEmployee.DismissalDate))
                    {
                        // A dismissal in the selected month replaces the target outright, whether
                        // it falls before or after the capped date. A dismissal on 15 March with
                        // March selected gives 15 March.
                        var dtDesligamento = selectedEmployee.DismissalDate;
                        if (dtDesligamento.Year == ViewModel.Data.SelectedYear
                            && dtDesligamento.Month == ViewModel.Data.SelectedMonth)
                        {
                            dtAlvo = dtDesligamento;
                        }
                    }
                    // The dialog opens only when the view model returns a selected employee;
                    // otherwise the handler just hides the spinner and re-renders.
                    await SingleEmployeeTotalizersDialog.ShowAsync(selectedEmployee, dtAlvo);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Show totalizers failed.");
                AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Error_OperationFailed, ToastMessageType.Error);
            }
            finally
            {
                AppCommons.ApplicationStateFacade.HideSpinner();
            }
            StateHasChanged();
        }

        #endregion

        #region Event Handlers: Timesheet

        /// <summary>
        /// Empty cells and users without edit rights are ignored. Otherwise the click is recorded
        /// as the current day and clocking, the result is cleared, and the edit task is returned to
        /// the caller.
        /// </summary>
        private Task HandleClockingCellDoubleClicked(TimesheetDayData dayData, Gallerio.Zenrinia.DomainModel.Attendance.Clocking2? clocking)
        {
            if (clocking is null) { return Task.CompletedTask; }
            if (!Settings.CanEdit) { return Task.CompletedTask; }

            _lastClickedTimesheetDayData = dayData;
            _lastClickedClocking = clocking;
            _lastClickedResult = null;
           
            return EditClockingAsync(dayData, clocking);
        }
        /// <summary>
        /// Same rules as the clocking double-click. The false argument is passed where the results
        /// context menu passes true.
        /// </summary>
        private void HandleResultCellDoubleClicked(TimesheetDayData? dayData, Gallerio.Zenrinia.DomainModel.Attendance.CurrentResult2? result)
        {
            if (dayData is null || result is null) { return; }
            if (!Settings.CanEdit) { return; }

            _lastClickedTimesheetDayData = dayData;
            _lastClickedResult = result;
            _lastClickedClocking = null;

            EditResult(dayData, result, false);
        }
        /// <summary>
        /// Adds the last clicked day to the selected days unless it is already there. With days 3
        /// and 5 selected, a right-click on day 7 gives 3, 5 and 7; a right-click on day 5 gives 3
        /// and 5, without a duplicate.
        /// </summary>
        private IEnumerable<TimesheetDayData> GetDayDataSelectedAndLastClicked()
        {
            var selecionados = ViewModel.GetSelectedDayData().ToList();
            if (_lastClickedTimesheetDayData is not null && !selecionados.Contains(_lastClickedTimesheetDayData))
                selecionados.Add(_lastClickedTimesheetDayData);

            return selecionados;
        }
        /// <summary>
        /// Bulk commands act on the selection plus the clicked day. Single-day commands read
        /// _lastClickedTimesheetDayData, and the null-forgiving ones assume a day was clicked
        /// before the menu opened.
        /// </summary>
        private void HandleDayContextMenuClicked(DayMenuItemType command)
        {
            switch (command)
            {
                case DayMenuItemType.AuthorizeAllOvertime:
                    AuthorizeAllOvertime();
                    break;

                case DayMenuItemType.AuthorizeOvertime:
                    AuthorizeOvertime();
                    break;

                case DayMenuItemType.EditWorkingDay:
                    EditWorkingDay(_lastClickedTimesheetDayData!);
                    break;

                case DayMenuItemType.ComputeWorkingDay:
                    ForceComputeWorkingDayAsync(GetDayDataSelectedAndLastClicked());
                    break;

                case DayMenuItemType.CopyResults:
                    CopyResults(_lastClickedTimesheetDayData!);
                    break;

                case DayMenuItemType.PasteResults:
                    PasteResults();
                    break;

                case DayMenuItemType.CopyClockings:
                    CopyClockings(_lastClickedTimesheetDayData!);
                    break;

                case DayMenuItemType.PasteClockings:
                    PasteClockings();
                    break;

                case DayMenuItemType.SetAsNotRecalculated:
                    SetManualWorkingDayAsNotRecalculatedAsync(GetDayDataSelectedAndLastClicked());
                    break;

                case DayMenuItemType.SetWorkingDayAsAutomatic:
                    SetWorkingDayAsAutomaticAsync(GetDayDataSelectedAndLastClicked());
                    break;

                case DayMenuItemType.SetWorkingDayAsManual:
                    SetWorkingDayAsManual(GetDayDataSelectedAndLastClicked());
                    break;

                case DayMenuItemType.EditNotes:
                    EditNotes(_lastClickedTimesheetDayData);
                    break;

                case DayMenuItemType.AddAbsenceProof:
                    AddAbsenceProofs();
                    break;

                case DayMenuItemType.SelectAll:
                    SelectAll();
                    break;

                case DayMenuItemType.SelectAllManualDays:
                    SelectAllManualDays();
                    break;

                case DayMenuItemType.DeselectAll:
                    DeselectAll();
                    break;

                case DayMenuItemType.OpenDayTimetable:
                    OpenTimetable(_lastClickedTimesheetDayData);
                    break;
            }
        }

        /// <summary>
        /// Every clocking command acts on the day and clocking recorded when the menu was opened,
        /// not on the current selection.
        /// </summary>
        private void HandleClockingsContextMenuClicked(ClockingMenuItemType command)
        {
            switch (command)
            { 
                case ClockingMenuItemType.AddClocking:
                    AddClockingAsync(_lastClickedTimesheetDayData);
                    break;
                
                case ClockingMenuItemType.DeleteClocking:
                    DeleteOrHideClocking(_lastClickedTimesheetDayData, _lastClickedClocking);
                    break;
     
                case ClockingMenuItemType.DisableClocking:
                    DisableClocking(_lastClickedTimesheetDayData, _lastClickedClocking);
                    break;
                
                case ClockingMenuItemType.EditClocking:
                    EditClockingAsync(_lastClickedTimesheetDayData, _lastClickedClocking);
                    break;

                case ClockingMenuItemType.EditAllClockings:
                    EditAllClockings(_lastClickedTimesheetDayData);
                    break;

                case ClockingMenuItemType.ManageClockingJobAttachments:
                    ManageClockingJobAttachmentsAsync(_lastClickedClocking);
                    break;
                
                case ClockingMenuItemType.ShowDisabledClockings:
                    ShowDisabledClockingsAsync(_lastClickedTimesheetDayData);
                    break;
                
                case ClockingMenuItemType.ShowGeolocationMap:
                    ShowGeolocationMap(_lastClickedClocking);
                    break;
            }
        }

        /// <summary>
        /// Result commands read the recorded day and result; AddResult needs only the day.
        /// </summary>
        private void HandleResultsContextMenuClicked(ResultMenuItemType command)
        {
            switch (command)
            {
                case ResultMenuItemType.AddResult:
                    AddResult(_lastClickedTimesheetDayData);
                    break;

                case ResultMenuItemType.DeleteResult:
                    DeleteResult(_lastClickedTimesheetDayData, _lastClickedResult);
                    break;

                case ResultMenuItemType.EditResult:
                    EditResult(_lastClickedTimesheetDayData, _lastClickedResult, true);
                    break;

                case ResultMenuItemType.EditAllResults:
                    EditAllResults(_lastClickedTimesheetDayData);
                    break;
            }
        }
        /// <summary>
        /// One context menu component serves the day, clocking and result menus. The menu type
        /// recorded when it was shown decides how CommandType is decoded, and any other type makes
        /// the click do nothing.
        /// </summary>
        private void HandleContextMenuClicked(ContextMenuItemModel item)
        {
            if (_lastShownContextMenuType == ContextMenuType.Day) { HandleDayContextMenuClicked((DayMenuItemType)item.CommandType); return; }
            if (_lastShownContextMenuType == ContextMenuType.ClockingsMenu) { HandleClockingsContextMenuClicked((ClockingMenuItemType)item.CommandType); return; }
            if (_lastShownContextMenuType == ContextMenuType.ResultsMenu) { HandleResultsContextMenuClicked((ResultMenuItemType)item.CommandType); return; }
        }

        // Dialog Handlers
        private async Task HandleClockingEditDialogClose(DialogSaveComputeResult result, Gallerio.Zenrinia.DomainModel.Attendance.Clocking2 clocking)
        {
            // Cancel returns without saving, reloading or rendering. Only SaveAndCompute asks the
            // view model to compute as well as save.
            if (result == DialogSaveComputeResult.Cancel) { return; }
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, () => ViewModel.SaveClockingAsync(clocking, result == DialogSaveComputeResult.SaveAndCompute));

            // Only the day of the clocking's source date is reloaded, not the whole month.
            await ReloadDayDataAsync(clocking.SourceDateTimeClocking.Date);

            StateHasChanged();
        }

        //Recarregamento
        private async Task ReloadTimesheetDataAsync()
        {
            // The full month reload runs first, then the data-updated toast is shown, then the
            // component re-renders.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, () => ViewModel.RefreshDataAsync());
            AppCommons.ApplicationStateFacade.ShowToastDataUpdated();
            StateHasChanged();
        }
        #endregion
    }
}
