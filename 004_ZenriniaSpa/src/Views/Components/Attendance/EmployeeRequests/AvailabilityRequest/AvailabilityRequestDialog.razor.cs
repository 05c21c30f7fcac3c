/*
 * Shows and saves an employee availability request in a modal dialog, either blank for a new
 * request or filled from an existing one. A public Show overload loads the current company, builds
 * an AvailabilityRequestModel and passes it to the private Show, which stores the target employee,
 * the model and the read-only flag, then makes the dialog visible. On confirm, the validator is
 * checked, then the model's separate date and time fields are merged into a request. The request
 * goes to the RPC service, and the optional callback gets the outcome before the dialog hides.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.EmployeeRequest;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Company = Gallerio.Zenrinia.DomainModel.Companies.Company2;
using EmployeeRequestType = Gallerio.Zenrinia.DomainModel.Attendance.EmployeeRequestType2;
using EmployeeRequest = Gallerio.Zenrinia.DomainModel.Attendance.EmployeeRequest2;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.AvailabilityRequest;

public sealed partial class AvailabilityRequestDialog
{
    private Action<DialogClosedEventArgs>? _callback;
    private bool _showReadOnly;
    private long _idTargetEmployee;
    private long? _operatingAsIdEmployeeResponsible;
    
    #region Inyecciones

    [Inject] private ILogger<AvailabilityRequestDialog>   Logger { get; set; } = default!;
    [Inject] private IdProviderService                    IdProvider { get; set; } = default!;
    [Inject] private IApplicationContextProvider          AppContext { get; set; } = default!;
    [Inject] private ApplicationStateFacadeService        ApplicationStateFacade { get; set; } = default!;
    [Inject] private IEmployeeRequestRpc                  EmployeeRequestRpc { get; set; } = default!;
    [Inject] private CompaniesSharedStateService          CompanyState { get; set; } = default!;

    #endregion
    
    private        bool                     IsVisible          { get; set; } = false;
    /// <summary>
    /// Editing needs both the caller not forcing read-only and the model being editable; a model
    /// with no source request counts as editable because the null comparison yields false.
    /// </summary>
    private        bool                     CanEdit            => !_showReadOnly && Model?.IsReadOnly == false;
    private        AvailabilityRequestModel Model              { get; set; } = default!;
    private        AsFluentValidator        Validator          { get; set; } = default!;
    
    /// <summary>
    /// If validation fails the dialog stays open, and no callback runs. If saving throws, the error
    /// is logged and shown as a toast, and the dialog stays open with no callback, so the user can
    /// retry.
    /// </summary>
    private async void ConfirmDialog()
    {
        if ( !Validator.Context.Validate() )
            return;

        try
        {
            await SaveRequestAsync();
            ApplicationStateFacade.ShowToast( AppStrings.Alert_Requests_EmployeeRequestSaved,
                                              ToastMessageType.Success );
            
            _callback?.Invoke( new DialogClosedEventArgs( DialogResult.Ok ) );
            Hide();
        }
        catch ( Exception ex )
        {
            Logger.LogError( ex, "Save request failed" );
            ApplicationStateFacade.ShowToast( AppStrings.Error_OperationFailed, ToastMessageType.Error );
        }
    }

    private void CancelDialog()
    {
        _ = Validator.Context.IsModified();
        _callback?.Invoke( new DialogClosedEventArgs( DialogResult.Cancel ) );
        Hide();
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    private async Task SaveRequestAsync()
    {
        EmployeeRequest request = CreateEmployeeRequestToSave();
        await EmployeeRequestRpc.SaveEmployeeRequestAsync( AppContext.IdCompany, request, _operatingAsIdEmployeeResponsible );
    }

    /// <summary>
    /// Editing an existing request copies it, so fields the dialog does not show are kept, while
    /// the shown fields are overwritten below.
    /// </summary>
    public EmployeeRequest CreateEmployeeRequestToSave()
    {
        EmployeeRequest request = Model.SourceRequest is null
            ? new EmployeeRequest
                {
                    IdEmployee = _idTargetEmployee,
                    RequestType = EmployeeRequestType.Availability,
                }
            : UtilReflection.ShallowCopy( Model.SourceRequest, false );
        
        // Set even on a copied request, so the employee passed to Show wins over the one stored in
        // the source.
        request.IdEmployee = _idTargetEmployee;
        // Takes the day from the date field and the clock time from the time field. For example, a
        // start date of day 10 at midnight and a start time of 09:30 give day 10 at 09:30.
        // DateStart and DateEnd must be non-null here.
        request.DateTime1  = ( Model.DateStart!.Value ).Add( Model.TimeStart.TimeOfDay );
        request.DateTime2  = ( Model.DateEnd!.Value ).Add( Model.TimeEnd.TimeOfDay );
        request.Notes      = Model.Notes;
        request.RequestType = EmployeeRequestType.Availability; // Por si se copió una request con otro tipo
        
        return request;
    }
    
    private void Show( long idEmployee, AvailabilityRequestModel model, bool readOnly, long? operatingAsIdEmployeeResponsible )
    {
        // All state is stored before IsVisible turns on, so the first render sees the new model
        // and flags.
        IdProvider.Reset();
        _idTargetEmployee = idEmployee;
        _operatingAsIdEmployeeResponsible = operatingAsIdEmployeeResponsible;
        Model = model;
        _showReadOnly = readOnly;
        IsVisible = true;
        StateHasChanged();
    }

    /// <summary>
    /// Opens a blank, editable request. The callback is stored before the company lookup is
    /// awaited.
    /// </summary>
    public async void Show( long                            idEmployee,
                            Action<DialogClosedEventArgs>?  callback = null,
                            long?                           operatingAsIdEmployeeResponsible = null )
    {
        _callback = callback;
        Company company = await CompanyState.GetEntityAsync( AppContext.IdCompany );
        Show( idEmployee, new AvailabilityRequestModel( company ), false, operatingAsIdEmployeeResponsible );
    }

    /// <summary>
    /// Opens an existing request, which the caller may force to read-only; no responsible-employee
    /// override is passed.
    /// </summary>
    public async void Show( long idEmployee, EmployeeRequest request, Action<DialogClosedEventArgs>?  callback, bool readOnly )
    {
        _callback = callback;
        Company company = await CompanyState.GetEntityAsync( AppContext.IdCompany );
        Show( idEmployee, new AvailabilityRequestModel( company, request ), readOnly, null );
    }
}

public class AvailabilityRequestModel
{ 
    private DateTime? _dateStart = UtilDateTime.Today;

    /// <summary>
    /// Stays true only while the end date has followed the start date; once they differ at a start
    /// change, it turns false for good.
    /// </summary>
    private          bool _datesLinked = true;

    public DateTime? DateEnd   { get; set; } = UtilDateTime.Today;
    public DateTime? DateStart {
        get => _dateStart;
        set
        {
            // With both dates on day 10, setting the start to day 12 also moves the end to day 12.
            // If the end had first been moved to day 15, the next start change leaves the end
            // alone and unlinks them.
            if ( _datesLinked )
            {
                if ( DateEnd == _dateStart )
                    DateEnd = value;
                else
                    _datesLinked = false;
            }
            _dateStart = value;
        }
    }
    public DateTime TimeStart { get; set; } = UtilDateTime.Today;
    public DateTime TimeEnd   { get; set; } = UtilDateTime.Today;
    public string   Notes     { get; set; } = string.Empty;

    public EmployeeRequest? SourceRequest { get; }

    public bool IsCancelled => SourceRequest?.IsCancelled ?? false;
    /// <summary>
    /// True only when a source request exists and reports it cannot be edited by the user.
    /// </summary>
    public bool IsReadOnly  => SourceRequest?.IsEditableFromUser() == false;

    public AvailabilityRequestModel( Company company )
    {
        Company = company;
    }

    public AvailabilityRequestModel( Company company, EmployeeRequest request )
    {
        Company       = company;
        // DateStart is assigned before DateEnd. The linked setter may move DateEnd first, but the
        // next line then overwrites it with the request's own end date.
        DateStart     = request.DateTime1.Date;
        DateEnd       = request.DateTime2.Date;
        // Only the time of day in these fields is used when saving; the date part is just today.
        TimeStart     = UtilDateTime.Today.Add( request.DateTime1.TimeOfDay );
        TimeEnd       = UtilDateTime.Today.Add( request.DateTime2.TimeOfDay );
        Notes         = request.Notes;
        SourceRequest = request;
    }

    public Company Company { get; set; }
}
