/*
 * Blazor dialog for entering a new absence request for an employee, or for viewing or editing an
 * existing one. The public ShowAsync overloads load the company, build an AbsenceRequestModel and
 * pass it to the private ShowAsync. That method stores the target employee, the responsible id and
 * the read-only flag, fills the voice and family-member choices, and makes the dialog visible.
 * ConfirmDialog validates the form, copies the model into an EmployeeRequest2 and saves it through
 * the RPC. It then closes with Ok, or stays open to show a limit violation. The stored callback is
 * set by ShowAsync and invoked by ConfirmDialog or CancelDialog, so a ShowAsync overload must run
 * first.
 */
namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.AbsenceRequest
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using Microsoft.Extensions.Logging;
    using Gallerio.Zenrinia.Data.Attendance.Totalizers;
    using Gallerio.Zenrinia.DomainModel.Attendance;
    using Gallerio.Zenrinia.DomainModel.Companies;
    using Gallerio.Zenrinia.Model;
    using Zenrinia.Commons.Collections;
    using Zenrinia.Commons.Util;
    using Zenrinia.Spa.Extensions;
    using Zenrinia.Spa.Resources;
    using Zenrinia.Spa.Rpc.Attendance.EmployeeRequest;
    using Zenrinia.Spa.Services.Application;
    using Zenrinia.Spa.State;
    using Zenrinia.Spa.State.Attendance;
    using Zenrinia.Spa.State.Companies;
    using Zenrinia.Spa.Util;
    using Zenrinia.Spa.Views.Bases.Forms;
    using Zenrinia.Spa.Views.Bases.Validation;
    using Zenrinia.Spa.Views.Components.Dialogs;

    public sealed partial class AbsenceRequestDialog : ComponentBase
    {
        /// <summary>
        /// Set by each public ShowAsync overload and invoked at most once per close, with Ok or
        /// Cancel; a null callback is skipped by the null-conditional invoke.
        /// </summary>
        private System.Action<DialogClosedEventArgs> _callback;

        private bool _showReadOnly;
        private long _idTargetEmployee;
        /// <summary>
        /// Passed to the save RPC; only the new-request overload can set it, and the
        /// existing-request overload resets it to null.
        /// </summary>
        private long? _operatingAsIdEmployeeResponsible;

        [Inject]
        private ILogger<AbsenceRequestDialog> Logger { get; set; }

        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private BaseVoicesSharedStateService BaseVoicesState { get; set; }

        [Inject]
        private IEmployeeRequestRpc EmployeeRequestRpc { get; set; }

        [Inject]
        private CompaniesSharedStateService CompaniesState { get; set; }

        [Inject]
        private TotalizerDefinitionsSharedStateService TotalizerDefinitionsState { get; set; }

        [Inject]
        private EmployeeFamilyMembersSharedStateService EmployeeFamilyMembersState { get; set; }

        private bool IsVisible { get; set; }

        /// <summary>
        /// Placeholder built on an empty Company2, so the markup has a non-null model until
        /// ShowAsync replaces it.
        /// </summary>
        private AbsenceRequestModel Model { get; set; } = new(new Company2());

        private bool CanEdit
        {
            get
            {
                // A null model gives false here, because null compared with false is not equal.
                return !this._showReadOnly && this.Model?.IsReadOnly == false;
            }
        }

        private AsFluentValidator Validator { get; set; }

        /// <summary>
        /// Event handler, hence async void; every exception after validation is caught below. A
        /// failed validation returns early and the dialog stays open.
        /// </summary>
        private async void ConfirmDialog()
        {
            if (!this.Validator.Context.Validate())
            {
                return;
            }

            try
            {
                TotalizerLimitsEvaluationResult result = await this.SaveRequestAsync();

                if (!result.HasLimitsViolations)
                {
                    this.AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Alert_Requests_EmployeeRequestSaved, ToastMessageType.Success);
                    this._callback?.Invoke(new DialogClosedEventArgs(DialogResult.Ok));

                    this.Hide();

                    return;
                }

                // Reached only when limits are violated: the request is not confirmed, no callback
                // runs and the dialog stays open, showing the message only if it is not blank.
                TotalizerDefinition2 totalizerDefinition = await this.TotalizerDefinitionsState.GetEntityAsync(result.IdTotalizerDefinition);

                string violationMessage = AttendanceMessagesBuilder.BuildTotalizerLimitViolationMessage(totalizerDefinition, result);

                if (!string.IsNullOrWhiteSpace(violationMessage))
                {
                    this.AppCommons.GlobalDialogsState.ShowInfo(violationMessage, AppStrings.Commons_OperationCancelled);
                }
            }
            catch (Exception ex)
            {
                this.Logger.LogError(ex, "Save request failed");

                this.AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Error_OperationFailed, ToastMessageType.Error);
            }
        }

        private void CancelDialog()
        {
            this.Validator.Context.IsModified();
            this._callback?.Invoke(new DialogClosedEventArgs(DialogResult.Cancel));

            this.Hide();
        }

        private void Hide()
        {
            this.IsVisible = false;

            this.StateHasChanged();
        }

        private async Task<TotalizerLimitsEvaluationResult> SaveRequestAsync()
        {
            // The save result is assigned only inside the wrapper, so if the wrapped call does not
            // finish, an exception is thrown instead of returning this default.
            TotalizerLimitsEvaluationResult result = new(0, 0);
            // Set only after the RPC returns inside the wrapper.
            bool saved = false;

            await this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                EmployeeRequest2 request = this.CreateEmployeeRequestToSave();

                result = await this.EmployeeRequestRpc.SaveEmployeeRequestAsync(
                    this.AppCommons.AppContext.IdCompany,
                    request,
                    this._operatingAsIdEmployeeResponsible);
                saved = true;
            });

            // If the wrapper caught an exception, saved is still false. Throwing sends
            // ConfirmDialog to its error toast instead of letting the default result count as a
            // save.
            if (!saved)
            {
                throw new InvalidOperationException("The employee request was not saved.");
            }

            return result;
        }

        private async Task ShowAsync(long idEmployee, AbsenceRequestModel model, bool readOnly, long? operatingAsIdEmployeeResponsible)
        {
            // Called before the new model is bound, so the id provider starts fresh on each show.
            this.IdProvider.Reset();

            this._idTargetEmployee = idEmployee;
            this._operatingAsIdEmployeeResponsible = operatingAsIdEmployeeResponsible;
            this._showReadOnly = readOnly;

            this.Model = model;

            // Only voices flagged for absence requests are offered.
            this.Model.BaseVoices = (await this.BaseVoicesState.GetEntitiesAsync())
                .Where(o => o.UseForAbsenceRequests)
                .ToValueLabels(false);

            IReadOnlyList<EmployeeFamilyMember2> allFamilyMembers = await this.EmployeeFamilyMembersState.GetEntitiesAsync(idEmployee);

            // Family members belong to the target employee and are labelled by legal
            // identification code.
            this.Model.FamilyMembers = allFamilyMembers.ToValueLabelsByLegalIdentificationCode();

            this.IsVisible = true;

            this.StateHasChanged();
        }

        public EmployeeRequest2 CreateEmployeeRequestToSave()
        {
            // An existing request is edited through a ShallowCopy of it; otherwise a new
            // AbsenceProof request is created for the target employee.
            EmployeeRequest2 employeeRequest = this.Model.SourceRequest is not null
                ? UtilReflection.ShallowCopy(this.Model.SourceRequest, false)
                : new EmployeeRequest2 { IdEmployee = this._idTargetEmployee, RequestType = EmployeeRequestType2.AbsenceProof };

            // DateStart.Value throws InvalidOperationException if DateStart is null, so a start
            // date must be set before this runs.
            employeeRequest.DateTime1 = this.Model.DateStart.Value;
            // A missing end date becomes UtilDateTime.ZeroDateTime and a missing voice becomes 0.
            employeeRequest.DateTime2 = this.Model.DateEnd ?? UtilDateTime.ZeroDateTime;
            employeeRequest.IdVoice = this.Model.IdVoice ?? 0;
            employeeRequest.Notes = this.Model.Notes;
            employeeRequest.Minutes = this.Model.TotalTimeMinutes;
            employeeRequest.OverwritePreceding = this.Model.OverwritePreceding;
            // The time of day is added after the dates are set. For example, a TimeStart of 08:30
            // moves DateTime1 forward by 8 h 30 min; TimeEnd is added to DateTime2 even when it is
            // ZeroDateTime.
            employeeRequest.DateTime1 = employeeRequest.DateTime1.Add(this.Model.TimeStart.TimeOfDay);
            employeeRequest.DateTime2 = employeeRequest.DateTime2.Add(this.Model.TimeEnd.TimeOfDay);
            employeeRequest.ParentalLeaveRef = this.Model.ParentalLeaveRef;

            return employeeRequest;
        }

        public async Task ShowAsync(
            long idCompany,
            long idEmployee,
            Action<DialogClosedEventArgs> callback = null,
            long? operatingAsIdEmployeeResponsible = null)
        {
            // Stored before the awaits, so it is already in place when the dialog becomes visible.
            this._callback = callback;

            Company2 company = await this.CompaniesState.GetEntityAsync(idCompany);
            AbsenceRequestModel model = new(company);

            await this.ShowAsync(idEmployee, model, readOnly: false, operatingAsIdEmployeeResponsible);
        }

        public async Task ShowAsync(long idCompany, long idEmployee, EmployeeRequest2 request, Action<DialogClosedEventArgs> callback, bool readOnly)
        {
            this._callback = callback;

            Company2 company = await this.CompaniesState.GetEntityAsync(idCompany);
            AbsenceRequestModel model = new(company, request);

            // An existing request is never saved on behalf of a responsible employee, so null is
            // passed here.
            await this.ShowAsync(idEmployee, model, readOnly, operatingAsIdEmployeeResponsible: null);
        }
    }
}
