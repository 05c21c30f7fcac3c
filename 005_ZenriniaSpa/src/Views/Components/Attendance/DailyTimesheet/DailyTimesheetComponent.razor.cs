using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet;

namespace Zenrinia.Spa.Views.Components.Attendance.DailyTimesheet;

/// <summary>
/// Timesheet of one day for all the visible employees: their clockings and results, with day
/// navigation, compute and a link to each working day's timetable.
/// </summary>
public sealed partial class DailyTimesheetComponent : ComponentBase, IDisposable
{
    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject]
    private DailyTimesheetViewModel ViewModel { get; set; } = null!;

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

    protected override void OnInitialized()
    {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, () => ViewModel.InitAsync());
    }

    private Task HandleViewModelDataChanged()
    {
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
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, action);
        StateHasChanged();
    }

    private string GetEmployeeLabel(TimesheetRowModel row)
    {
        var idEmployee = row.DayData?.IdEmployee ?? 0;

        return ViewModel.Data.VisibleEmployees.FirstOrDefault(o => o.Value is long id && id == idEmployee)?.Label ?? string.Empty;
    }

    private string GetClockingText(Clocking2? clocking)
    {
        if (clocking is null)
            return string.Empty;

        var text = UtilFormat.Time(clocking.FinalDateTimeClocking.TimeOfDay);

        return ViewModel.Data.ClockingCausals.TryGetValue(clocking.IdClockingCausal, out var causal)
            ? text + " " + causal.Code
            : text;
    }

    private string GetResultText(CurrentResult2? result)
    {
        if (result is null)
            return string.Empty;

        var code = ViewModel.Data.BaseVoices.TryGetValue(result.IdVoice, out var baseVoice)
            ? baseVoice.Code
            : string.Empty;

        return code + " " + UtilFormat.MinutesToTime((int)result.ResultValue);
    }

    public void Dispose()
    {
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        ViewModel.Dispose();
    }
}
