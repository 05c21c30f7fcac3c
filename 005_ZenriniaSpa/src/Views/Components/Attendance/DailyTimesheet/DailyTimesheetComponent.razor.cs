/*
 * Drives a one-day timesheet page over DailyTimesheetViewModel. Initialization fills an
 * id-to-label dictionary and the ids to show from the employees state, then lets the view model
 * load. Toolbar handlers run a view model call inside the application's wait-and-catch wrapper and
 * then rerender. Clocking changes follow one path: a context menu or double click opens the edit,
 * delete or whole-day dialog, and the dialog's callback hands the change to ChangeAndReloadAsync,
 * which saves and then reloads only that employee. The last right-clicked day, clocking and column
 * are kept in fields between the menu opening and its command.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ClockingDelete;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ClockingEdit;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayClockingsEdit;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.DailyTimesheet;

/// <summary>
/// Timesheet of one day for all the visible employees: their clockings and results, with day
/// navigation, compute and a link to each working day's timetable. Clockings are added, edited and
/// deleted from their cells as in the monthly timesheet (menu and double click).
/// </summary>
public sealed partial class DailyTimesheetComponent : ComponentBase, IDisposable
{
    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject]
    private DailyTimesheetViewModel ViewModel { get; set; } = null!;

    [Inject]
    private EmployeesSharedStateService EmployeesState { get; set; } = null!;

    /// <summary>
    /// Maps employee id to label, rebuilt on initialization from the same employees whose ids are
    /// shown.
    /// </summary>
    private Dictionary<long, string> _employeesLabels = new();

    /// <summary>
    /// What the signed-in user may do in the timesheet.
    /// </summary>
    [Parameter]
    public TimesheetSettings Settings { get; set; } = new();

    /// <summary>
    /// Called with the id of the timetable to open.
    /// </summary>
    [Parameter]
    public Action<long>? OnOpenTimetable { get; set; }

    private TelerikContextMenu<ContextMenuItemModel>? ClockingContextMenu { get; set; }
    private ClockingEditDialog? ClockingEditDialog { get; set; }
    private DayClockingsEditDialog? DayClockingsEditDialog { get; set; }
    private ClockingDeleteDialog? ClockingDeleteDialog { get; set; }

    /// <summary>
    /// Set when the context menu opens and read when one of its commands is clicked; they stay set
    /// afterwards.
    /// </summary>
    private TimesheetDayData? _lastClickedDayData;
    private Clocking2? _lastClickedClocking;
    private int _lastClickedClockingColIndex;

    /// <summary>
    /// The clockings menu of the monthly timesheet: add, edit, delete and edit all the day's clockings.
    /// </summary>
    private ContextMenuItemModel[] ClockingMenuItems { get; } =
    [
        new() { CommandType = (int)ClockingMenuItemType.AddClocking, Text = AppStrings.Commons_Add + "..." },
        new() { CommandType = (int)ClockingMenuItemType.EditClocking, Text = AppStrings.Commons_Edit + "..." },
        new() { CommandType = (int)ClockingMenuItemType.DeleteClocking, Text = AppStrings.Commons_Delete + "..." },
        new() { CommandType = (int)ClockingMenuItemType.EditAllClockings, Text = AppStrings.Commons_Edit + " " + AppStrings.Commons_AttendanceClocking + "..." }
    ];

    protected override void OnInitialized()
    {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            // The day of every employee the user sees, named as in the other employees lists.
            var employees = await EmployeesState.GetEntitiesAsync();
            _employeesLabels = employees.ToValueLabels().ToDictionary();
            // The ids are set before InitAsync is awaited, so the load starts with the whole
            // employee list in place.
            ViewModel.Data.IdEmployeesToShow = employees.Select(o => o.Id).ToArray();
            await ViewModel.InitAsync();
        });
    }

    private Task HandleViewModelDataChanged()
    {
        // InvokeAsync lets the view model raise DataChanged from outside the renderer's
        // synchronization context.
        return InvokeAsync(StateHasChanged);
    }

    private Task HandleSelectedDateChanged(DateTime? date)
    {
        return RunAndRefreshAsync(() => ViewModel.SetSelectedDayDateAsync(date));
    }

    private Task HandlePreviousDayClicked()
    {
        return RunAndRefreshAsync(() => ViewModel.MoveToPreviousDayAsync());
    }

    private Task HandleNextDayClicked()
    {
        return RunAndRefreshAsync(() => ViewModel.MoveToNextDayAsync());
    }

    private Task HandleRefreshClicked()
    {
        return RunAndRefreshAsync(() => ViewModel.RefreshDataAsync());
    }

    private Task HandleComputeClicked()
    {
        return RunAndRefreshAsync(async () =>
        {
            // Computing and refreshing share one wrapped call, so if the compute throws the
            // refresh does not run.
            await ViewModel.ComputeAsync();
            await ViewModel.RefreshDataAsync();
        });
    }

    private void HandleOpenTimetableClicked(long idTimetable)
    {
        OnOpenTimetable?.Invoke(idTimetable);
    }

    private async Task RunAndRefreshAsync(Func<Task> action)
    {
        // StateHasChanged runs after the wrapper returns, so the page rerenders once the work is
        // done.
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, action);
        StateHasChanged();
    }

    private string GetEmployeeLabel(TimesheetRowModel row)
    {
        // A row without day data looks up id 0, and an employee not in the dictionary gets an
        // empty label.
        return _employeesLabels.GetValueOrDefault(row.DayData?.IdEmployee ?? 0, string.Empty);
    }

    /// <summary>
    /// An empty slot only offers adding a clocking, with the direction proposed by its column.
    /// </summary>
    private async void ShowClockingContextMenu(MouseEventArgs e, TimesheetDayData? dayData, Clocking2? clocking, int clockingColIndex)
    {
        // Without edit rights, day data or a rendered menu, the right click does nothing and the
        // earlier click data is kept.
        if (dayData is null || ClockingContextMenu is null || !Settings.CanEdit) { return; }
        _lastClickedDayData = dayData;
        _lastClickedClocking = clocking;
        _lastClickedClockingColIndex = clockingColIndex;
        // The menu items are shared across clicks, so the flag is set every time: disabled on an
        // empty slot, enabled again on a clocking.
        foreach (var item in ClockingMenuItems.Where(o => o.CommandType is (int)ClockingMenuItemType.EditClocking or (int)ClockingMenuItemType.DeleteClocking))
        {
            item.Disabled = clocking is null;
        }

        // The render applies the Disabled flags first, then the menu opens at the mouse position.
        StateHasChanged();
        await ClockingContextMenu.ShowAsync(e.ClientX, e.ClientY);
    }

    private Task HandleClockingCellDoubleClicked(TimesheetDayData? dayData, Clocking2? clocking)
    {
        // Double click edits the clicked clocking. On an empty slot the clocking is null and
        // EditClockingAsync returns without opening a dialog.
        return Settings.CanEdit ? EditClockingAsync(dayData, clocking) : Task.CompletedTask;
    }

    private Task HandleClockingContextMenuClicked(ClockingMenuItemType command)
    {
        var dayData = _lastClickedDayData;
        switch (command)
        {
            case ClockingMenuItemType.AddClocking when dayData is not null:
                // The column index goes to CreateNewManualClocking only when the slot was empty;
                // on a clocking null is passed. Without day data, Add falls through to the
                // completed task.
                return EditClockingAsync(dayData, ViewModel.CreateNewManualClocking(dayData, _lastClickedClocking is null ? _lastClickedClockingColIndex : null));
            case ClockingMenuItemType.EditClocking:
                return EditClockingAsync(dayData, _lastClickedClocking);
            case ClockingMenuItemType.DeleteClocking:
                DeleteOrHideClocking(dayData, _lastClickedClocking);
                break;
            case ClockingMenuItemType.EditAllClockings:
                return EditAllClockingsAsync(dayData);
        }

        return Task.CompletedTask;
    }

    private async Task EditClockingAsync(TimesheetDayData? dayData, Clocking2? clocking)
    {
        // The employee's jobs are fetched before the dialog opens. In the callback, Cancel does
        // nothing and Save saves; SaveAndCompute passes true to SaveClockingAsync.
        if (dayData is null || clocking is null || ClockingEditDialog is null) { return; }
        var jobs = await ViewModel.GetEmployeeJobsAsync(dayData.IdEmployee);
        ClockingEditDialog.Show(clocking, ViewModel.Data.ClockingCausals.Values, jobs, (res, edited) =>
            res == DialogSaveComputeResult.Cancel ? Task.CompletedTask
                : ChangeAndReloadAsync(dayData, () => ViewModel.SaveClockingAsync(edited, res == DialogSaveComputeResult.SaveAndCompute)));
    }

    private void DeleteOrHideClocking(TimesheetDayData? dayData, Clocking2? clocking)
    {
        if (dayData is null || clocking is null) { return; }
        ClockingDeleteDialog?.Show(clocking, res =>
        {
            if (res == DialogSaveComputeResult.Cancel) { return; }
            // The dialog callback is synchronous, so the returned task is discarded; the
            // wait-and-catch wrapper inside ChangeAndReloadAsync runs the work.
            _ = ChangeAndReloadAsync(dayData, () => ViewModel.DeleteOrHideClockingAsync(clocking, res == DialogSaveComputeResult.SaveAndCompute));
        });
    }

    private async Task EditAllClockingsAsync(TimesheetDayData? dayData)
    {
        if (dayData is null || DayClockingsEditDialog is null) { return; }
        var jobs = await ViewModel.GetEmployeeJobsAsync(dayData.IdEmployee);
        // The dialog gets the day's valid clockings and returns a set of changes that is saved in
        // one call.
        DayClockingsEditDialog.Show(dayData.IdEmployee, dayData.Date, dayData.ValidClockings, ViewModel.Data.ClockingCausals.Values, jobs, (res, changes) =>
        {
            if (res == DialogSaveComputeResult.Cancel) { return; }
            _ = ChangeAndReloadAsync(dayData, () => ViewModel.SaveDayClockingChangesAsync(changes, res == DialogSaveComputeResult.SaveAndCompute));
        });
    }

    /// <summary>
    /// Saves a change of one employee's clockings, then reloads that employee's row.
    /// </summary>
    private async Task ChangeAndReloadAsync(TimesheetDayData dayData, Func<Task> change)
    {
        // Processing marks this as a change rather than a load. The reload sits inside the same
        // lambda, so it is skipped when the change throws, and only the one employee's row is
        // reloaded.
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            await change();
            await ViewModel.LoadTimesheetDataAsync(new[] { dayData.IdEmployee });
        });
        StateHasChanged();
    }

    private string GetResultText(CurrentResult2? result)
    {
        if (result is null)
            return string.Empty;

        // A voice id missing from BaseVoices leaves the code empty, so the text starts with a
        // space.
        var code = ViewModel.Data.BaseVoices.TryGetValue(result.IdVoice, out var baseVoice)
            ? baseVoice.Code
            : string.Empty;

        // ResultValue is cast to int and read as minutes by UtilFormat.MinutesToTime.
        return code + " " + UtilFormat.MinutesToTime((int)result.ResultValue);
    }

    public void Dispose()
    {
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        // The handler is removed before the view model is disposed.
        ViewModel.Dispose();
    }
}
