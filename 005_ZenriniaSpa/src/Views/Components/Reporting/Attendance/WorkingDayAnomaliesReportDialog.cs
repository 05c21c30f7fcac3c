/*
 * Collects date range and anomaly-level parameters for the working-day anomalies report and sends
 * them by RPC, then either queues the report as a background task or opens it in a window. Show
 * builds a fresh model from the caller's arguments and makes the dialog visible; ConfirmDialog
 * validates, builds the RPC arguments and, on a null result from the wrapped call, closes with
 * Saved. Both confirm and cancel go through CloseAndNotifyAsync, which hides the dialog before
 * invoking the optional callback stored by Show.
 */
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.Data.Reporting;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Spa.Model.Reporting.Attendance;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Reporting.AttendancesReport;
using Zenrinia.Spa.Rpc.Reporting.AttendancesReport.Data;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Attendance.WorkingDayAnomalies;

namespace Zenrinia.Spa.Views.Components.Reporting.Attendance
{
    /// <summary>
    /// Diálogo para introducir parámetros de informes Anomalías de Jornada.
    /// </summary>
    public partial class WorkingDayAnomaliesReportDialog
    {
        #region InjectedServices

        [Inject] private IAppCommonsService Commons { get; set; }
        [Inject] private IdProviderService IdProvider { get; set; }
        [Inject] private IAttendancesReportRpc AttendancesReportRpc { get; set; }
        [Inject] private IUrlService UrlService { get; set; }

        #endregion

        #region Variables

        /// <summary>
        /// Set on every Show call, so a callback from an earlier opening is replaced, or cleared
        /// when none is passed.
        /// </summary>
        private Func<DialogClosedResult, Task> _closedCallback;
        /// <summary>
        /// Kept outside the model so the employee filter survives form edits; null is sent as an
        /// empty sequence.
        /// </summary>
        private IEnumerable<long> _idEmployees = null;
        private bool IsVisible { get; set; }
        private AsFluentValidator Validator { get; set; }

        #endregion

        private async void ConfirmDialog()
        {
            // Stops here without contacting the server when the form has validation errors.
            if (!Validator.Context.Validate())
            {
                return;
            }

            // The dialog closes only when this wrapped operation returns null; any non-null result
            // leaves it open.
            if (await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                // Only the AllWarnings search maps to explicit levels, Informational and
                // NonBlocking; every other selection sends an empty array.
                var onlyLevels = Array.Empty<WorkingDayAnomalyLevel2>();
                if (Model.AnomalyLevelSelected == WorkingDayAnomaliesLevelSearch.AllWarnings)
                {
                    onlyLevels = new[]
                    {
                        WorkingDayAnomalyLevel2.Informational,
                        WorkingDayAnomalyLevel2.NonBlocking
                    };
                }

                // Null dates fall back to the same defaults Show uses: from one month before
                // today, to today.
                var rpcArgs = new PrintWorkingDayAnomaliestReportArgs()
                {
                    CreateAsPrintingTask = Model.CreateAsPrintingTask,
                    IdCompany = Commons.AppContext.IdCompany,
                    IdEmployees = _idEmployees ?? Enumerable.Empty<long>(),
                    FromDate = Model.FromDate ?? UtilDateTime.Today.AddMonths(-1),
                    OnlyLevels = onlyLevels,
                    ToDate = Model.ToDate ?? UtilDateTime.Today
                };

                var result = await AttendancesReportRpc.PrintWorkingDayAnomaliesReportAsync(rpcArgs);

                // The returned flag, not the model's, decides whether to show the queued toast or
                // open the report by its id.
                if (result.CreateAsPrintingTask)
                {
                    Commons.ApplicationStateFacade.ShowToastPrintingSentToQueue();
                }
                else
                {
                    UrlService.OpenReportWindow(result.ReportId);
                }

            }) is not null)
            {
                return;
            }

            await CloseAndNotifyAsync(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // The close task is discarded, so cancel does not wait for the callback to finish.
            _ = CloseAndNotifyAsync(DialogClosedResult.Cancel);
        }

        private async Task CloseAndNotifyAsync(DialogClosedResult result)
        {
            // Hiding first means the callback runs with the dialog already closed.
            Hide();

            if (_closedCallback is not null)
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

        /// <summary>
        /// Muestra el diálogo.
        /// </summary>
        /// <param name="fromDate">Fecha de inicio</param>
        /// <param name="toDate">Fecha fin</param>
        /// <param name="anomalyLevels">Nivel de anomalías seleccionado</param>
        /// <param name="idEmployees">Empleados del informe</param>
        /// <param name="taskEnqueueOnly">Solcar que solo se puede seleccionar crear la tarea en segundo plano</param>
        /// <param name="closedCallback">Callback que se ejecuta al cerrar el diálogo</param>
        public void Show(
            DateTime? fromDate,
            DateTime? toDate,
            WorkingDayAnomaliesLevelSearch? anomalyLevels = null,
            IEnumerable<long> idEmployees = null, 
            bool taskEnqueueOnly = false, 
            Func<DialogClosedResult, Task> closedCallback = null)
        {
            // Reset before a new model is built, so each opening starts with fresh ids.
            IdProvider.Reset();
            _idEmployees = idEmployees;
            // A new model on each call drops selections left from a previous opening.
            Model = new WorkingDayAnomaliesReportDialogModel
            {
                FromDate = fromDate ?? UtilDateTime.Today.AddMonths(-1),
                ToDate = toDate ?? UtilDateTime.Today
            };

            if (anomalyLevels.HasValue)
            {
                Model.AnomalyLevelSelected = anomalyLevels.Value;
            }

            // Forces background-task creation and locks the option so the user cannot switch back
            // to an immediate report.
            if (taskEnqueueOnly)
            {
                Model.CreateAsPrintingTask = true;
                Model.CanChangeCreateAsPrintingTask = false;
            }

            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }
    }
}
