/*
 * A Blazor dialog that collects a year and a printing-task choice, validates them and requests a
 * yearly totals-by-type attendance report for the current company and an optional set of
 * employees. Show resets the id provider, stores the employees and callback, builds a fresh model
 * and makes the dialog visible. Confirming or cancelling hides it and then awaits the stored
 * callback. A queued report shows a toast; otherwise the report opens in a window.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data.Reporting;
using Zenrinia.Spa.Model.Reporting.Attendance;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Reporting.AttendancesReport;
using Zenrinia.Spa.Rpc.Reporting.AttendancesReport.Data;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Reporting.Attendance;

public partial class YearlyTotalsByTypeReportDialog : ComponentBase
{
    #region Fields
    private YearlyTotalsByTypeReportDialogModel Model { get; set; } = new YearlyTotalsByTypeReportDialogModel();

    /// <summary>
    /// Set by each Show call and awaited after every close; when null, closing notifies no one.
    /// </summary>
    private Func<DialogClosedResult, Task> _closedCallback;

    /// <summary>
    /// Null when Show received no employees, in which case ConfirmDialog sends an empty sequence.
    /// </summary>
    private IEnumerable<long> _idEmployees;
    #endregion

    #region Properties
    [Inject] private IAppCommonsService Commons { get; set; }
    [Inject] private IdProviderService IdProvider { get; set; }
    [Inject] private IAttendancesReportRpc AttendancesReportRpc { get; set; }
    [Inject] private IUrlService UrlService { get; set; }
    #endregion

    #region View properties
    private bool IsVisible { get; set; }

    private AsFluentValidator Validator { get; set; }
    #endregion

    #region Functions

    private async void ConfirmDialog()
    {
        if (!Validator.Context.Validate())
        {
            return;
        }

        // A non-null result from RunWaitAndCatchAsync is treated as failure, so the dialog stays
        // open and the callback is not run.
        if (await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () => {
            var args = new PrintYearlyTotalsByTypeReportArgs {
                CreateAsPrintingTask = Model.CreateAsPrintingTask,
                IdCompany = Commons.AppContext.IdCompany,
                IdEmployees = _idEmployees ?? Enumerable.Empty<long>(),
                Year = Model.Year
            };

            var response = await AttendancesReportRpc.PrintYearlyTotalsByTypeReportAsync(args);
            // Branches on the flag returned in the response rather than on the model's value.
            if (response.CreateAsPrintingTask) {
                Commons.ApplicationStateFacade.ShowToastPrintingSentToQueue();
            }
            else {
                UrlService.OpenReportWindow(response.ReportId);
            }

        }, null) is not null)
        {
            return;
        }

        await CloseAndNotifyAsync(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        _ = CloseAndNotifyAsync(DialogClosedResult.Cancel);
    }

    #region Window functions
    private async Task CloseAndNotifyAsync(DialogClosedResult result)
    {
        // The dialog is hidden before the callback is awaited, so the callback runs with it
        // already closed.
        Hide();
        if (_closedCallback is not null) {
            await _closedCallback(result);
        }

        StateHasChanged();
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    public void Show(IEnumerable<long> idEmployees = null, bool taskEnqueueOnly = false, Func<DialogClosedResult, Task> closedCallback = null)
    {
        IdProvider.Reset();

        _idEmployees = idEmployees;

        Model = new YearlyTotalsByTypeReportDialogModel();

        // With taskEnqueueOnly the model is forced to a queued printing task and the user cannot
        // change that choice.
        if (taskEnqueueOnly)
        {
            Model.CreateAsPrintingTask = true;
            Model.CanChangeCreateAsPrintingTask = false;
        }

        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }
    #endregion
    #endregion
}
