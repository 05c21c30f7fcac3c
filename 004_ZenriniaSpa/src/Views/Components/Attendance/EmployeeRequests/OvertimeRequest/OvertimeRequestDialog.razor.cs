/*
 * Blazor dialog that shows an overtime request and saves it through the employee-request RPC. A
 * public ShowAsync overload loads the company and wraps it, and optionally an existing request, in
 * an OvertimeRequestModel. The private ShowAsync then stores the target employee, the acting
 * responsible and the read-only flag, loads the base voices usable for overtime, and makes the
 * dialog visible. Confirming validates the form, turns the model back into an EmployeeRequest2,
 * saves it, shows a toast, reports Ok to the stored callback and hides the dialog. Cancelling
 * reports Cancel. The callback and the per-show fields stay set until the next ShowAsync
 * overwrites them.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Attendance;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.OvertimeRequest
{
    public sealed partial class OvertimeRequestDialog : ComponentBase
    {
        [Inject]
        private Microsoft.Extensions.Logging.ILogger<OvertimeRequestDialog> Logger { get; set; }

        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private BaseVoicesSharedStateService BaseVoicesState { get; set; }

        [Inject]
        private IApplicationContextProvider AppContext { get; set; }

        [Inject]
        private ApplicationStateFacadeService ApplicationStateFacade { get; set; }

        [Inject]
        private Rpc.Attendance.EmployeeRequest.IEmployeeRequestRpc EmployeeRequestRpc { get; set; }

        [Inject]
        private CompaniesSharedStateService CompaniesState { get; set; }

        private bool IsVisible { get; set; }

        private Action<DialogClosedEventArgs> _callback;
        private bool _showReadOnly;
        private long? _operatingAsIdEmployeeResponsible;
        private long _idTargetEmployee;

        /// <summary>
        /// Editing needs both conditions: the caller did not ask for read-only, and the model
        /// reports IsReadOnly as false. A new request has no SourceRequest, so it is editable; a
        /// null Model gives false.
        /// </summary>
        private bool CanEdit => !_showReadOnly && (Model?.IsReadOnly == false);

        private OvertimeRequestModel Model { get; set; }

        private IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();

        private AsFluentValidator Validator { get; set; }

        /// <summary>
        /// A failed validation returns without closing, so the user can correct the form. Save
        /// exceptions are caught below, because nothing awaits this async void method.
        /// </summary>
        private async void ConfirmDialog()
        {
            if (!Validator.Context.Validate())
            {
                return;
            }

            try
            {
                await SaveRequestAsync();
                ApplicationStateFacade.ShowToast(AppStrings.Alert_Requests_EmployeeRequestSaved, ToastMessageType.Success);
                _callback?.Invoke(new DialogClosedEventArgs(DialogResult.Ok));
                Hide();
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open and the callback is not invoked, so the user
                // can retry.
                Logger.LogError(ex, "Save request failed");
                ApplicationStateFacade.ShowToast(AppStrings.Error_OperationFailed, ToastMessageType.Error);
            }
        }

        private void CancelDialog()
        {
            Validator.Context.IsModified();

            _callback?.Invoke(new DialogClosedEventArgs(DialogResult.Cancel));
            Hide();
        }

        private void Hide()
        {
            IsVisible = false;
            // Re-renders so the component picks up IsVisible being false.
            StateHasChanged();
        }

        private async Task SaveRequestAsync()
        {
            var request = CreateEmployeeRequestToSave();
            // The acting responsible is null when the dialog was opened through the overload for
            // an existing request.
            await EmployeeRequestRpc.SaveEmployeeRequestAsync(AppContext.IdCompany, request, _operatingAsIdEmployeeResponsible);
        }

        public EmployeeRequest2 CreateEmployeeRequestToSave()
        {
            // When an existing request is edited, the ShallowCopy of the source is the starting
            // point, so fields not assigned below carry over from it.
            var employeeRequest = Model.SourceRequest == null
                ? new EmployeeRequest2 { IdEmployee = _idTargetEmployee, RequestType = EmployeeRequestType2.Overtime }
                : Model.SourceRequest.ShallowCopy();

            employeeRequest.IdEmployee = _idTargetEmployee;
            employeeRequest.DateTime1 = Model.DateStart.Value;
            // A missing end date is stored as ZeroDateTime; the model turns this back into null
            // with IsZeroDate.
            employeeRequest.DateTime2 = Model.DateEnd != null ? Model.DateEnd.GetValueOrDefault() : UtilDateTime.ZeroDateTime;
            employeeRequest.IdVoice = Model.IdVoice;
            employeeRequest.Notes = Model.Notes;
            employeeRequest.RequestType = EmployeeRequestType2.Overtime;
            // TotalTime holds a duration as a time of day. Today 02:15 gives 135 minutes.
            employeeRequest.Minutes = (int)Model.TotalTime.TimeOfDay.TotalMinutes;
            employeeRequest.DateTime1 = employeeRequest.DateTime1.Add(Model.TimeStart.TimeOfDay);
            employeeRequest.DateTime2 = employeeRequest.DateTime2.Add(Model.TimeEnd.TimeOfDay);

            return employeeRequest;
        }

        private async Task ShowAsync(long idEmployee, OvertimeRequestModel model, bool readOnly, long? operatingAsIdEmployeeResponsible)
        {
            IdProvider.Reset();

            _idTargetEmployee = idEmployee;
            _operatingAsIdEmployeeResponsible = operatingAsIdEmployeeResponsible;
            _showReadOnly = readOnly;
            Model = model;

            IReadOnlyList<Gallerio.Zenrinia.DomainModel.Attendance.BaseVoice2> all = await BaseVoicesState.GetEntitiesAsync();
            // Only base voices flagged UseForOvertimeRequests are offered.
            BaseVoices = all.Where(o => o.UseForOvertimeRequests).ToValueLabels();
            IsVisible = true;
            StateHasChanged();
        }

        public async Task ShowAsync(long idCompany, long idEmployee, Action<DialogClosedEventArgs> callback = null, long? operatingAsIdEmployeeResponsible = null)
        {
            _callback = callback;

            var company = await CompaniesState.GetEntityAsync(idCompany, forceReload: false);
            // A new request is always opened editable and may carry an acting responsible.
            await ShowAsync(idEmployee, new OvertimeRequestModel(company), false, operatingAsIdEmployeeResponsible);
        }

        public async Task ShowAsync(long idCompany, long idEmployee, EmployeeRequest2 request, Action<DialogClosedEventArgs> callback, bool readOnly)
        {
            _callback = callback;

            var company = await CompaniesState.GetEntityAsync(idCompany, forceReload: false);
            // An existing request opens without an acting responsible. It is read-only if the
            // caller asks for it or if the model reports the request as not editable.
            await ShowAsync(idEmployee, new OvertimeRequestModel(company, request), readOnly, null);
        }
    }
}
