/*
 * Collects a date range, a time-of-day window and a set of employee ids, checks them with the
 * validator, asks the report RPC for an Excel file and downloads it by the ticket it returns. Show
 * builds a fresh model, stores the close callback and makes the dialog visible. ConfirmDialog then
 * validates, runs the generation inside the application state facade and downloads only when a
 * ticket came back. It closes with Ok, while CancelDialog closes with Cancel. Both paths go
 * through CloseAndNotifyAsync, which hides the dialog before calling the stored callback. Model,
 * _ticketResult and _closedCallback carry state between these steps.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Export.AttendanceFileExport;
using Zenrinia.Spa.Rpc.Export.AttendanceFileExport.Data;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Export.Attendance.EmployeesTimesPlanningExcelReport;

public partial class EmployeesTimesPlanningExcelReportDialog : ComponentBase
{
    /// <summary>
    /// Set on each Show and called with the dialog result when the dialog closes; when null, nobody
    /// is notified.
    /// </summary>
    private System.Func<DialogResult, Task> _closedCallback;

    private string _ticketResult;

    [Inject]
    private IAppCommonsService Commons { get; set; }

    [Inject]
    private IdProviderService IdProvider { get; set; }

    [Inject]
    private IAttendanceFileExportRpc AttendanceFileExportRpc { get; set; }

    [Inject]
    private IUrlService UrlService { get; set; }

    private EmployeesTimesPlanningExcelReportDialogModel Model { get; set; } = new EmployeesTimesPlanningExcelReportDialogModel();

    private bool IsVisible { get; set; }

    private AsFluentValidator Validator { get; set; }

    private async void ConfirmDialog()
    {
        var validationIsOk = Validator.Context.Validate();
        if (!validationIsOk)
        {
            return;
        }

        // Cleared before each run so a ticket left from an earlier confirm cannot trigger a second
        // download.
        _ticketResult = null;
        // If the lambda never reaches its assignment, _ticketResult stays null and the download
        // below is skipped.
        await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing,
            async () => { _ticketResult = await GenerateExcelFileAsync(); });

        var fileName = MainStrings.FileName_EmployeesTimesPlanningExcelReport;
        if (_ticketResult != null)
        {
            UrlService.DownloadFileWithName(_ticketResult, fileName);
        }

        // The dialog closes with Ok whether or not a ticket was obtained.
        CloseAndNotifyAsync(DialogResult.Ok);
    }

    private void CancelDialog()
    {
        CloseAndNotifyAsync(DialogResult.Cancel);
    }

    private async Task<string> GenerateExcelFileAsync()
    {
        // FromDate.Value and ToDate.Value are read directly, so this relies on validation having
        // rejected empty dates first. The times are sent already snapped outward to half hours by
        // the model.
        var result = await AttendanceFileExportRpc.CreateEmployeesTimesPlanningReportExcelAsync(
            Commons.AppContext.IdCompany,
            Model.IdEmployees,
            Model.FromDate.Value,
            Model.ToDate.Value,
            Model.GetFromTimeOfDayTimeSpan(),
            Model.GetToTimeOfDayTimeSpan());

        _ticketResult = result.Ticket;
        return result.Ticket;
    }

    private async Task CloseAndNotifyAsync(DialogResult result)
    {
        // Hiding comes first, so the callback runs after IsVisible is already false.
        Hide();

        if (_closedCallback != null)
        {
            await _closedCallback(result);
        }

        StateHasChanged();
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    public void Show(
        IEnumerable<long> idEmployees,
        bool taskEnqueueOnly = false,
        System.Func<DialogResult, Task> closedCallback = null)
    {

        // Followed by a brand-new model, so every Show starts from the default next week and
        // 08:00–20:00 rather than the previous entries.
        IdProvider.Reset();

        Model = new EmployeesTimesPlanningExcelReportDialogModel
        {
            IdEmployees = idEmployees
        };

        // Forces CreateAsExportTask on and prevents the user from switching it off.
        if (taskEnqueueOnly)
        {
            Model.CreateAsExportTask = true;
            Model.CanChangeCreateAsExportTask = false;

        }

        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }

}
