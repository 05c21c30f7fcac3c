/*
 * A Blazor dialog that creates or edits one employee's clocking request. A public ShowAsync
 * overload fetches the company and builds a ClockingRequestModel. For a new request the model is
 * empty; for an edit it is filled from the existing request. The private ShowAsync then stores the
 * per-show state, loads causals and jobs, and makes the dialog visible. On confirm, the model is
 * validated, turned into an EmployeeRequest and saved over RPC, and the stored callback receives
 * Ok. Cancel only reports Cancel. Each new show overwrites the fields set by the previous one.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Rpc.Attendance.EmployeeRequest;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Validation;
using ClockingDirectionType = Gallerio.Zenrinia.DomainModel.Attendance.ClockingDirectionType2;
using EmployeeRequestType = Gallerio.Zenrinia.DomainModel.Attendance.EmployeeRequestType2;
using EmployeeRequest = Gallerio.Zenrinia.DomainModel.Attendance.EmployeeRequest2;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.ClockingRequest;

public sealed partial class ClockingRequestDialog : ComponentBase
{
    [Inject] private ILogger<ClockingRequestDialog> Logger { get; set; }

    [Inject] private IdProviderService IdProvider { get; set; }

    [Inject] private IApplicationContextProvider AppContext { get; set; }

    [Inject] private ClockingCausalsSharedStateService ClockingCausalsState { get; set; }

    [Inject] private EmployeeJobsStateService EmployeeJobsState { get; set; }

    [Inject] private ApplicationStateFacadeService ApplicationStateFacade { get; set; }
    
    [Inject] private IEmployeeRequestRpc EmployeeRequestRpc { get; set; }

    [Inject] private CompaniesSharedStateService CompaniesState { get; set; }

    private bool IsVisible { get; set; }

    /// <summary>
    /// Editing needs both a non-read-only show and a model whose IsReadOnly is false. A null Model
    /// gives null == false, so CanEdit is false. A new model has no SourceRequest, so IsReadOnly is
    /// false and CanEdit is true.
    /// </summary>
    private bool CanEdit => !_showReadOnly && Model?.IsReadOnly == false;

    private Action<DialogClosedEventArgs> _callback;

    private ClockingRequestModel Model { get; set; }

    private long _idTargetEmployee;

    private AsFluentValidator Validator { get; set; }

    private bool _showReadOnly;

    private List<ClockingDirectionItem> ClockingDirections { get; set; } = new();

    private IEnumerable<LongValueLabel> ClockingCausals { get; set; } = Enumerable.Empty<LongValueLabel>();

    private List<ValueLabelItem> Jobs { get; set; } = new();

    private long? _operatingAsIdEmployeeResponsible;

    protected override void OnInitialized()
    {
        base.OnInitialized();

        ClockingDirections = new List<ClockingDirectionItem>
        {
        new ClockingDirectionItem(ClockingDirectionType.In, AppStrings.Commons_EnterDirection),
        new ClockingDirectionItem(ClockingDirectionType.Out, AppStrings.Commons_ExitDirection),
};
    }

    /// <summary>
    /// If validation fails, nothing is saved and the callback is not invoked. If the save throws,
    /// the error is logged and a toast is shown, but the callback is not invoked and the dialog
    /// stays open, so the user can retry.
    /// </summary>
    private async void ConfirmDialog()
    {
        if (!Validator.Context.Validate()) {return;}

        try
        {
            await SaveRequestAsync();
            ApplicationStateFacade.ShowToast(AppStrings.Alert_Requests_EmployeeRequestSaved, ToastMessageType.Success);
            _callback?.Invoke(new DialogClosedEventArgs(DialogResult.Ok));

            Hide();
        }
        catch(Exception e) 
        {
            Logger.LogError(e, "Save request failed");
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
        StateHasChanged();
    }

    private async Task SaveRequestAsync()
    {
        var request = CreateEmployeeRequestToSave();
        
        await EmployeeRequestRpc.SaveEmployeeRequestAsync(AppContext.IdCompany, request, _operatingAsIdEmployeeResponsible);
    }

    public EmployeeRequest CreateEmployeeRequestToSave()
    {
        // A new request starts as a fresh Clocking request for the target employee. An edit starts
        // from SourceRequest.ShallowCopy(), so fields not assigned below come from the original
        // request.
        var result = this.Model.SourceRequest == null
            ? new EmployeeRequest()
            {
                IdEmployee = _idTargetEmployee,
                RequestType = EmployeeRequestType.Clocking
            }
            : this.Model.SourceRequest.ShallowCopy();

        result.IdEmployee = _idTargetEmployee;
        // This joins the date part of DateClocking with the time of day of TimeClocking. For
        // example, a date at midnight plus a TimeClocking of 08:30 gives that date at 08:30.
        // DateClocking must be non-null here, because .Value on a null throws
        // InvalidOperationException.
        result.DateTime1 = this.Model.DateClocking!.Value.Add(this.Model.TimeClocking.TimeOfDay);
        // Resetting DateTime2 keeps a value copied from the source request from carrying over.
        result.DateTime2 = UtilDateTime.ZeroDateTime;
        result.ClockingDirection = this.Model.ClockingDirection;
        result.Notes = this.Model.Notes;
        result.RequestType = EmployeeRequestType.Clocking;
        // A missing causal is saved as 0. This mirrors the model constructor, which reads 0 back
        // as null.
        result.IdClockingCausal = this.Model.IdClockingCausal.GetValueOrDefault();
        result.IdJob = this.Model.IdJob;
        result.ForDeletion = this.Model.ForDeletion;

        return result;
    }

    private async Task LoadModelDataAsync(long idEmployee)
    {
        // Causals and jobs are reloaded on every show, so the lists match the employee being
        // shown.
        var clockingCausals = await ClockingCausalsState.GetEntitiesAsync();
        ClockingCausals = clockingCausals.ToValueLabels();

        await EmployeeJobsState.LoadEmployeeJobsAsync(idEmployee);

        // If no entry is found, Jobs is emptied.
        if (EmployeeJobsState.State.EmployeesJobs.TryGetJobsAssigned(idEmployee, out var jobsAssigned))
        {
            // Jobs are sorted by label. A null assigned-jobs list also yields an empty list.
            Jobs =
                jobsAssigned
                ?.Select(o => new ValueLabelItem(o.Id, o.Name))
                .OrderBy(o => o.Label)
                .ToList() ?? new List<ValueLabelItem>();
        }
        else
        {
            Jobs = new List<ValueLabelItem>();
        }
    }

    /// <summary>
    /// The target employee, the responsible id, the read-only flag and the model are all set before
    /// the awaited load. IsVisible is raised only after the load, so the dialog first renders with
    /// this employee's lists.
    /// </summary>
    private async Task ShowAsync(
        long idCompaniesGroup,
        long idEmployee,
        ClockingRequestModel model,
        bool readOnly,
        long? operatingAsIdEmployeeResponsible)
    {
        IdProvider.Reset();

        _idTargetEmployee = idEmployee;
        _operatingAsIdEmployeeResponsible = operatingAsIdEmployeeResponsible;
        _showReadOnly = readOnly;
        Model = model;

        await LoadModelDataAsync(idEmployee);

        IsVisible = true;
        StateHasChanged();
    }

    /// <summary>
    /// Show modal window to create a new request
    /// </summary>
    public async Task ShowAsync(
        long idCompany,
        long idCompaniesGroup,
        long idEmployee,
        Action<DialogClosedEventArgs> callback = null,
        long? operatingAsIdEmployeeResponsible = null)
    {
        // The callback is stored before the company fetch. A new request is always shown editable,
        // and operatingAsIdEmployeeResponsible is passed through to the save.
        _callback = callback;
        var company = await CompaniesState.GetEntityAsync(idCompany);
        await ShowAsync(idCompaniesGroup, idEmployee, new ClockingRequestModel(company), false, operatingAsIdEmployeeResponsible);
    }

    /// <summary>
    /// Show modal window to edit the request received
    /// </summary>
    public async Task ShowAsync(
        long idCompany,
        long idCompaniesGroup,
        long idEmployee,
        EmployeeRequest request,
        Action<DialogClosedEventArgs> callback,
        bool readOnly)
    {
        _callback = callback;
        var company = await CompaniesState.GetEntityAsync(idCompany);
        // An edit is shown with no responsible id, so a later save passes null for it.
        await ShowAsync(idCompaniesGroup, idEmployee, new ClockingRequestModel(company, request), readOnly, null);
    }

    /// <summary>
    /// Pairs a clocking direction with its display label. OnInitialized fills the In and Out
    /// entries.
    /// </summary>
    private sealed class ClockingDirectionItem
    {
        public ClockingDirectionItem(ClockingDirectionType value, string label)
        {
            Value = value;
            Label = label;
        }

        public ClockingDirectionType Value { get; set; }

        public string Label { get; set; }
    }
}
