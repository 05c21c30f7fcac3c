/*
 * Shows employee requests in a JavaScript grid fed by an injected view model, and lets the user
 * add, edit, delete, approve and reject them. OnInitialized prepares the view model and subscribes
 * to DataChanged. OnInitializedAsync then loads data, and after the first render the grid is built
 * from the EmployeeRequestDataView table descriptor and filled with the view model's items. Each
 * later data change reaches the grid through the DataChanged handler. Actions read the selected
 * ids from the grid, check them, ask for confirmation, call the view model inside the facade's
 * wait-and-catch wrapper, and then rerun the search over the employees from EmployeesTree. Dispose
 * releases the grid and drops the subscription.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Metadata;
using Gallerio.Zenrinia.Model;
using Gallerio.Zenrinia.Util;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Spa.Views.Components.Layout.TabPages;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.AbsenceRequest;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.ClockingRequest;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.FreeRequest;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.OvertimeRequest;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.AvailabilityRequest;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.CancellationRequest;
using Zenrinia.Spa.Views.Bases.Buttons;
using System.Linq.Expressions;
using Blazored.Toast.Services;
using Microsoft.Extensions.Logging;
using Telerik.Blazor.Components;
using Telerik.Blazor;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests;

public sealed partial class
    EmployeeRequestsComponent : ComponentBase, IDisposable, ITabPageComponent
{
    // Services

    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
    [Inject] private ILogger<EmployeeRequestsComponent> Logger { get; set; } = null!;
    [Inject] private IToastService ToastService { get; set; } = null!;

    /// <summary>
    /// The view model owns the data; the grid only receives arrays built from
    /// ViewModel.Data.DataItems with ToArray, so the grid never holds the view model's own
    /// collection.
    /// </summary>
    [Inject] private EmployeeRequestsComponentViewModel ViewModel { get; set; } = null!;

    // ViewModel and JsGrid

    private JsGridBase<EmployeeRequestDataView>? JsGrid { get; set; }

    // Dialogs

    private ConfirmDialog? ConfirmDialog { get; set; }
    /// <summary>
    /// The tree supplies the employee for a new request and the employees to search; while it is
    /// null, adding is refused and searches get an empty employee sequence.
    /// </summary>
    private EmployeesTree? EmployeesTree { get; set; }
    private AbsenceRequestDialog? AbsenceRequestDialog { get; set; }
    private ClockingRequestDialog? ClockingRequestDialog { get; set; }
    private FreeRequestDialog? FreeRequestDialog { get; set; }
    private OvertimeRequestDialog? OvertimeRequestDialog { get; set; }
    private AvailabilityRequestDialog? AvailabilityRequestDialog { get; set; }
    private CancellationRequestDialog? CancellationRequestDialog { get; set; }
    private EmployeeRequestTypeSelectionDialog? EmployeeRequestTypeSelectionDialog { get; set; }

    /// <summary>
    /// Grid setup waits for the first render because component references such as JsGrid are only
    /// assigned once the markup has rendered.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await SetupGridAsync();
            // Pushes whatever InitAsync has loaded so far; data that arrives later comes through
            // HandleViewModelDataChanged instead.
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        }
    }

    protected override void OnInitialized()
    {
        // Init and the subscription run synchronously before OnInitializedAsync, so any
        // DataChanged raised by InitAsync already reaches the handler.
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        // Runs the initial load as a LoadingData operation through the application state facade
        // rather than directly.
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            ViewModel.InitAsync);
    }

    /// <summary>
    /// Add checks for a highlighted employee first. Edit loads the single selected item and opens
    /// the dialog for its type in editable mode, with readOnly false. Delete validates before
    /// confirming. Any other command type is ignored.
    /// </summary>
    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        switch (args.CommandType)
        {
            case GridCommandType.Add:
                AddNewRequest();
                break;
            case GridCommandType.Edit:
                var idRequest = JsGrid!.GetSingleSelectedId();
                var request = ViewModel.GetItemForEdit(idRequest);
                OpenEmployeeRequestDialog(request, false);
                break;
            case GridCommandType.Delete:
                DeleteSelectedRequest();
                break;
        }
    }

    private async Task HandleSearchButtonClicked()
    {
        await PerformSearchAndManageResultAsync();
        StateHasChanged();
    }

    /// <summary>
    /// The work is synchronous, so the method returns a completed Task to fit the handler signature
    /// that DataChanged expects; a null grid is skipped but the component still re-renders.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        StateHasChanged();

        return Task.CompletedTask;
    }

    /// <summary>
    /// Warns and returns false when no row is selected; every caller stops on false before reading
    /// the selection any further.
    /// </summary>
    private bool CheckRowsSelected()
    {
        var idsSelected = JsGrid!.GetSelectedIds();

        if (idsSelected.Length == 0)
        {
            AppCommons.ApplicationStateFacade.ShowToast(
                AppStrings.Commons_SelectOnOrMoreRows,
                ToastMessageType.Warning);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Maps the grid's selected ids to domain requests through the view model, so each call
    /// reflects the selection at that moment.
    /// </summary>
    private EmployeeRequest2[] GetSelectedRequests()
    {
        var idsSelected = JsGrid!.GetSelectedIds();
        var requests = ViewModel.GetEmployeeRequests(idsSelected);
        return requests;
    }

    private bool CheckSelectedRequestsApproved()
    {
        var selectedRequests = GetSelectedRequests();
        // True as soon as at least one selected request is Approved, not only when all of them
        // are.
        return selectedRequests.Any(o => o.State == EmployeeRequestState2.Approved);
    }

    /// <summary>
    /// ConfirmDialog callback; false means the user declined, and nothing is done. The ids are read
    /// from the grid when the user confirms, not when the button was clicked.
    /// </summary>
    private async Task DeleteRequestOnConfirmationAsync(bool confirm)
    {
        if (!confirm)
        {
            return;
        }

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing,
            async () =>
            {
                await ViewModel.DeleteRequestsAsync(JsGrid!.GetSelectedIds());
            });

        // The search reruns after the processing step returns, so the grid shows the rows as they
        // are after the delete.
        await PerformSearchAndManageResultAsync();
        StateHasChanged();
    }

    /// <summary>
    /// Same flow as delete: confirm, process the ids selected at confirmation time, then search
    /// again.
    /// </summary>
    private async Task ApproveRequestOnConfirmationAsync(bool confirm)
    {
        if (!confirm)
        {
            return;
        }

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing,
            async () =>
            {
                await ViewModel.ApproveRequestsAsync(JsGrid!.GetSelectedIds());
            });

        await PerformSearchAndManageResultAsync();
        StateHasChanged();
    }

    private void ApproveRequestClick()
    {
        if (!CheckRowsSelected())
        {
            return;
        }

        // Approving stops if even one selected request is already Approved. Mixed selections are
        // refused as a whole, not filtered down.
        if (CheckSelectedRequestsApproved())
        {
            AppCommons.ApplicationStateFacade.ShowToast(
                AppStrings.Alert_Requests_RequestsAlreadyApproved,
                ToastMessageType.Warning);
            return;
        }

        // When ConfirmDialog is null, the click does nothing and shows no message.
        ConfirmDialog?
            .ShowAsyncCallback(AppStrings.Confirm_Requests_ApprovedSelectedRequests, ApproveRequestOnConfirmationAsync);
    }

    private void RejectRequestClick()
    {
        if (!CheckRowsSelected())
        {
            return;
        }

        // Refused when at least one selected request is Approved and at least one selected
        // request, possibly a different one, is dated before today. Example: an approved Clocking
        // for tomorrow together with a pending AbsenceProof whose DateTime2 was yesterday makes
        // both checks true.
        if (CheckSelectedRequestsApproved() && CheckSelectedRequestPassedRequest())
        {
            AppCommons.ApplicationStateFacade.ShowToast(
                AppStrings.Alert_Requests_CanNotCancelDefinitelyApprovedRequests,
                ToastMessageType.Warning);
            return;
        }

        var idsSelected = JsGrid!.GetSelectedIds();
        // Checks the grid rows matching the selection for one that is Approved while the
        // selection-wide date check holds; this path shows an Information toast instead of a
        // Warning.
        var cditionsForDefinitelyApprovedRequests = ViewModel
                .Data
                .DataItems
                .Where(o => idsSelected.Contains(o.Id))
                .ToArray()
                .Any(o => o.State == EmployeeRequestState2.Approved && CheckSelectedRequestPassedRequest());

        if (cditionsForDefinitelyApprovedRequests)
        {
            AppCommons.ApplicationStateFacade.ShowToast(
                AppStrings.Alert_Requests_CanNotCancelDefinitelyApprovedRequests,
                ToastMessageType.Information);
            return;
        }

        ConfirmDialog?
            .ShowAsyncCallback(AppStrings.Confirm_Requests_RejectSelectedRequests, RejectRequestOnConfirmationAsync);
    }

    /// <summary>
    /// Confirm callback for rejection; false leaves everything unchanged.
    /// </summary>
    private async Task RejectRequestOnConfirmationAsync(bool confirm)
    {
        if (!confirm)
        {
            return;
        }

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            operationType: RequestedOperationType.Processing,
            action: async () =>
            {
                await ViewModel.RejectRequestsAsync(JsGrid!.GetSelectedIds());
                // The success toast sits inside the action, so it appears only after
                // RejectRequestsAsync completes without throwing.
                AppCommons.ApplicationStateFacade.ShowToast(
                    AppStrings.Alert_OperationComplete,
                    ToastMessageType.Success);
            });

        await PerformSearchAndManageResultAsync();
        StateHasChanged();
    }

    /// <summary>
    /// AbsenceProof requests are compared by DateTime2, all other types by DateTime1, against
    /// UtilDateTime.Today with a strict less-than. A Clocking with DateTime1 yesterday returns
    /// true. An AbsenceProof with DateTime2 today returns false. An empty selection returns false.
    /// </summary>
    private bool CheckSelectedRequestPassedRequest()
    {
        var selectedRequests = ViewModel.GetEmployeeRequests(JsGrid!.GetSelectedIds());
        foreach (var selectedRequest in selectedRequests)
        {
            {
                if (selectedRequest.RequestType == EmployeeRequestType2.AbsenceProof &&
                    selectedRequest.DateTime2 < UtilDateTime.Today)
                {
                    return true;
                }

                if (selectedRequest.RequestType != EmployeeRequestType2.AbsenceProof &&
                    selectedRequest.DateTime1 < UtilDateTime.Today)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// The cancellation dialog asks to see the request it refers to; that request always opens
    /// read-only.
    /// </summary>
    private void CancellationRequestDialog_OpenOriginalRequest(EmployeeRequest2 request)
    {
        OpenEmployeeRequestDialog(request, true);
    }

    /// <summary>
    /// Runs when the type picker closes; a non-Ok result or a null type does nothing.
    /// </summary>
    private async Task EmployeeRequestTypeSelectionDialogClosed(
        Views.Components.Dialogs.DialogClosedEventArgs<EmployeeRequestType2?> args)
    {
        if (args.DialogResult != DialogResult.Ok || !args.Result.HasValue)
        {
            return;
        }

        // The spinner covers dialogs that load data before showing, and the finally block hides it
        // even when opening fails.
        AppCommons.ApplicationStateFacade.ShowSpinner();

        try
        {
            await OpenDialogForRequestType(args.Result.Value);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Error opening employee request dialog.");
            AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Error_LoadDataError, ToastMessageType.Error);
        }
        finally
        {
            AppCommons.ApplicationStateFacade.HideSpinner();
        }
    }

    /// <summary>
    /// A new request needs a highlighted employee; the type picker then leads to
    /// EmployeeRequestTypeSelectionDialogClosed, which reads the employee from the tree again.
    /// </summary>
    private void AddNewRequest()
    {
        var idEmployee = EmployeesTree?.GetSelectedEmployeeId();
        if (!idEmployee.HasValue)
        {
            AppCommons.ApplicationStateFacade.ShowToast(
                AppStrings.EmployeesTree_HighlightOneEmployee,
                ToastMessageType.Warning);
            return;
        }

        EmployeeRequestTypeSelectionDialog?.Show();
    }

    /// <summary>
    /// Static column sizing by field name, passed to the grid during setup; unlisted fields keep
    /// the grid's default width, and a null Field is skipped.
    /// </summary>
    private static void HandleGridBaseColumnFromFieldCreated(
        ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field == null)
        {
            return;
        }

        var field = args.Field;
        var column = args.Column;

        switch (field.Name)
        {
            case nameof(EmployeeRequestDataView.Id):
                column.Width = "70px";
                break;
            case nameof(EmployeeRequestDataView.IdEmployee):
                column.Width = "200px";
                break;
            case nameof(EmployeeRequestDataView.DateCreated):
                column.Width = "140px";
                break;
            case nameof(EmployeeRequestDataView.RequestType):
                column.Width = "100px";
                break;
            case nameof(EmployeeRequestDataView.DateTime1):
                column.Width = "140px";
                break;
            case nameof(EmployeeRequestDataView.DateTime2):
                column.Width = "140px";
                break;
            case nameof(EmployeeRequestDataView.ApprovalComment):
                column.Width = "200px";
                break;
            case nameof(EmployeeRequestDataView.ApprovalDate):
                column.Width = "140px";
                break;
            case nameof(EmployeeRequestDataView.ApprovalState):
                column.Width = "180px";
                break;
            case nameof(EmployeeRequestDataView.ClockingDirection):
                column.Width = "100px";
                break;
            case nameof(EmployeeRequestDataView.ForDeletion):
                column.Width = "100px";
                break;
            case nameof(EmployeeRequestDataView.IdClockingCausal):
                column.Width = "100px";
                break;
            case nameof(EmployeeRequestDataView.IdJob):
                column.Width = "100px";
                break;
            case nameof(EmployeeRequestDataView.IdResponsibleApprover):
                column.Width = "100px";
                break;
            case nameof(EmployeeRequestDataView.IdSupervisorApprover):
                column.Width = "100px";
                break;
            case nameof(EmployeeRequestDataView.IdUserApprover):
                column.Width = "100px";
                break;
            case nameof(EmployeeRequestDataView.IdVoice):
                column.Width = "100px";
                break;
            case nameof(EmployeeRequestDataView.IsCancelled):
                column.Width = "100px";
                break;
            case nameof(EmployeeRequestDataView.Minutes):
                column.Width = "100px";
                break;
            case nameof(EmployeeRequestDataView.Notes):
                column.Width = "200px";
                break;
            case nameof(EmployeeRequestDataView.OverwritePreceding):
                column.Width = "100px";
                break;
            case nameof(EmployeeRequestDataView.State):
                column.Width = "100px";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The view model decides whether the selection may be deleted; when it refuses, no
    /// confirmation is shown.
    /// </summary>
    private void DeleteSelectedRequest()
    {
        var selectedRequests = GetSelectedRequests();
        if (!ViewModel.ValidateDeleteSelectedRequests(selectedRequests))
        {
            return;
        }

        ConfirmDialog?
            .ShowAsyncCallback(AppStrings.Confirm_Requests_DeleteSelectedRequests, DeleteRequestOnConfirmationAsync);
    }

    /// <summary>
    /// Needs JsGrid to be assigned, so it is only called after the first render; the descriptor
    /// comes from the static catalogue for EmployeeRequestDataView.
    /// </summary>
    private async Task SetupGridAsync()
    {
        var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(typeof(EmployeeRequestDataView));
        await JsGrid!.SetupAsync(tableDescriptor, columnFromFieldCreatedCallback: HandleGridBaseColumnFromFieldCreated);
    }

    /// <summary>
    /// Abre el diálogo de la solicitud según su tipo.
    /// </summary>
    private async Task OpenDialogForRequestType(EmployeeRequestType2 requestType)
    {
        var idCompany = AppCommons.AppContext.IdCompany;
        // Falls back to 0 when there is no tree, although AddNewRequest has already required a
        // highlighted employee.
        var idEmployee = EmployeesTree?.GetSelectedEmployeeId() ?? 0;
        var idCompaniesGroup = AppCommons.AppContext.IdCompaniesGroup;

        // Only the five listed types open a dialog here; any other value, including Cancellation,
        // opens nothing.
        switch (requestType)
        {
            case EmployeeRequestType2.AbsenceProof:
                await AbsenceRequestDialog!.ShowAsync(idCompany, idEmployee);
                break;

            case EmployeeRequestType2.Clocking:
                await ClockingRequestDialog!.ShowAsync(idCompany, idCompaniesGroup, idEmployee);
                break;

            case EmployeeRequestType2.FreeRequest:
                // Free and Availability dialogs open synchronously; the Availability dialog is
                // skipped when its reference is null.
                FreeRequestDialog!.Show(idEmployee);
                break;

            case EmployeeRequestType2.Overtime:
                await OvertimeRequestDialog!.ShowAsync(idCompany, idEmployee);
                break;

            case EmployeeRequestType2.Availability:
                AvailabilityRequestDialog?.Show(idEmployee);
                break;
        }
    }

    #region Manage search result

    /// <summary>
    /// Searches the employees checked in the tree, or all of them as the tree returns them, inside
    /// a LoadingData wait.
    /// </summary>
    private async Task PerformSearchAndManageResultAsync()
    {
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.LoadingData,
                async () =>
                {
                    var idsEmployees = EmployeesTree?.GetCheckedOrAllEmployeesIds() ?? Enumerable.Empty<long>();
                    await ViewModel.PerformSearchAsync(idsEmployees);
                });
    }

    #endregion

    #region Employee Management

    /// <summary>
    /// Manages the result of the dialog closing callback, used for updating the request.
    /// </summary>
    private async void EmployeeRequestDialog_Callback(DialogClosedEventArgs args)
    {
        // Si el diálogo se cierra por CANCEL, no hacemos nada y nos salimos.
        if (args.Result == DialogResult.Cancel)
        {
            return;
        }

        // SingleOrDefault gives 0 when nothing is selected, which the next check treats as no
        // request to refresh.
        var id = JsGrid!.GetSelectedIds().SingleOrDefault();

        // En principio este código nunca debería de alcanzarse, ya que previamente se han realizado estas comprobaciones. Pero es por prevenir...

        if (id == 0)
        {
            return;
        }

        try
        {
            // Refreshes only the selected request instead of rerunning the whole search; a failure
            // is logged and shown as a toast, and the component re-renders either way.
            await ViewModel.UpdateSelectedRequestAsync(id);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Error reloading employee request.");
            AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Error_LoadDataError, ToastMessageType.Error);
        }

        StateHasChanged();
    }

    #region Abrir diálogo mantenimiento

    /// <summary>
    /// Dispatches on the request's own type and employee, not on the tree's selection. The async
    /// dialogs return their Task, while the synchronous Free and Availability dialogs fall through
    /// to a completed Task. Every dialog reports back through EmployeeRequestDialog_Callback, and
    /// readOnly is true only on the path from the cancellation dialog.
    /// </summary>
    private Task OpenEmployeeRequestDialog(EmployeeRequest2 request, bool readOnly)
    {
        var idCompany = AppCommons.AppContext.IdCompany;
        var idEmployee = request.IdEmployee;
        var idCompaniesGroup = AppCommons.AppContext.IdCompaniesGroup;
        switch (request.RequestType)
        {
            case EmployeeRequestType2.AbsenceProof:
                return AbsenceRequestDialog!
                    .ShowAsync(idCompany, idEmployee, request, EmployeeRequestDialog_Callback, readOnly);
            case EmployeeRequestType2.Clocking:
                return ClockingRequestDialog!
                    .ShowAsync(idCompany, idCompaniesGroup, idEmployee, request, EmployeeRequestDialog_Callback, readOnly);
            case EmployeeRequestType2.FreeRequest:
                FreeRequestDialog!.Show(idEmployee, request, EmployeeRequestDialog_Callback, readOnly);
                break;
            case EmployeeRequestType2.Overtime:
                return OvertimeRequestDialog!
                    .ShowAsync(idCompany, idEmployee, request, EmployeeRequestDialog_Callback, readOnly);
            case EmployeeRequestType2.Availability:
                AvailabilityRequestDialog?.Show(idEmployee, request, EmployeeRequestDialog_Callback, readOnly);
                break;
            case EmployeeRequestType2.Cancellation:
                return CancellationRequestDialog!
                    .ShowAsync(
                        idCompany, 
                        idEmployee, request, 
                        EmployeeRequestDialog_Callback, 
                        readOnly);
        }
        return Task.CompletedTask;
    }

    #endregion

    #endregion

    #region ITabPage

    /// <summary>
    /// Called by the hosting tab page so this component re-renders when its parent changes.
    /// </summary>
    public void ParentTabPageUpdated()
    {
        StateHasChanged();
    }

    #endregion

    #region Clean

    /// <summary>
    /// Unsubscribing stops DataChanged from reaching this component and its grid after disposal.
    /// </summary>
    public void Dispose()
    {
        JsGrid?.Dispose();
        ViewModel.DataChanged -= HandleViewModelDataChanged;
    }

    #endregion
}
