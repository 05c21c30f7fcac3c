using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.FacadeServices.Attendance.Data;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.Timesheet;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.WorkingDayEdit;

/// <summary>
/// Edits a working day's user timetable and remarks, and saves them itself. The callback gets Ok
/// with DataChanged true after a save, or Cancel with DataChanged false.
/// </summary>
public partial class WorkingDayEditDialog : ComponentBase
{
    private Action<DialogDataChangedResult>? _closeCallback;

    [Inject] private IdProviderService IdProvider { get; set; } = null!;
    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
    [Inject] private ITimesheetRpc TimesheetRpc { get; set; } = null!;
    [Inject] private TimetablesSharedStateService TimetablesState { get; set; } = null!;
    [Inject] private ILogger<WorkingDayEditDialog> Logger { get; set; } = null!;

    private WorkingDayEditDialogModel Model { get; set; } = new();
    private bool IsVisible { get; set; }

    /// <summary>
    /// The caller cannot await this; the dialog appears once the day's data and the timetables are
    /// loaded. A load failure shows an error toast and the dialog stays closed.
    /// </summary>
    public async void Show(WorkingDay2 workingDay, Action<DialogDataChangedResult>? closeCallback = null)
    {
        _closeCallback = closeCallback;
        IdProvider.Reset();
        try
        {
            var timetables = await TimetablesState.GetEntitiesAsync();
            var extendedData = await TimesheetRpc.GetWorkingDayExtendedDataAsync(workingDay.Id, workingDay.IdEmployee, workingDay.DayDate);
            Model = new WorkingDayEditDialogModel(workingDay, extendedData, timetables);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Loading working day {IdWorkingDay} failed.", workingDay.Id);
            AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Error_OperationFailed, ToastMessageType.Error);
            return;
        }
        IsVisible = true;
        StateHasChanged();
    }

    private async Task ConfirmDialog()
    {
        if (!Model.HasChanges())
        {
            Close(new DialogDataChangedResult(DialogResult.Ok, false));
            return;
        }

        var workingDay = Model.WorkingDay;
        var data = new WorkingDayExtendedWriteData(
            AppCommons.AppContext.IdCompany,
            AppCommons.AppContext.IdUser,
            workingDay.Id,
            workingDay.IdEmployee,
            workingDay.DayDate)
        {
            IdUserTimetable = Model.IdUserTimetable,
            WorkingDayRemarks = Model.Remarks ?? string.Empty
        };

        var ex = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
            () => TimesheetRpc.ApplyWorkingDayExtendedDataAsync(data), null);
        // A failed save keeps the dialog open, so the user can retry or cancel.
        if (ex is not null)
        {
            return;
        }
        Close(new DialogDataChangedResult(DialogResult.Ok, true));
    }

    private void CancelDialog() => Close(new DialogDataChangedResult(DialogResult.Cancel, false));

    private void Close(DialogDataChangedResult result)
    {
        IsVisible = false;
        StateHasChanged();
        _closeCallback?.Invoke(result);
    }
}
