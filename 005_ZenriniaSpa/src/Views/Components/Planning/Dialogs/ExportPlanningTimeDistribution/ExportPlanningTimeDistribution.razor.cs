/*
 * Drives an export dialog in which the user picks a file name, a date range, proportion criteria
 * and employees, then exports the planned time distribution through an RPC call and downloads the
 * generated file. InitAsync resets element ids and the model, then builds the employee list; every
 * change to either date rebuilds that list, filtered by permissions and by hiring and dismissal
 * dates. The JS grid is configured once, after it first renders, and is fed from DataItems.
 * ExportFileAsync validates the form, checks that there are employees to export, and runs the
 * export inside the application's wait-and-catch wrapper.
 */
using System.Collections.ObjectModel;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Data;
using Zenrinia.Spa.Rpc.Planning.PlannedShift;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Bases.Validation;
using Microsoft.AspNetCore.Components;
using Blazored.Toast.Services;
using Gallerio.Zenrinia.Data.Planning;

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.ExportPlanningTimeDistribution;

public partial class ExportPlanningTimeDistributionComponent
{
    /// <summary>
    /// Set after the first post-render focus request so that later renders do not steal focus;
    /// InitAsync clears it so the filename input is focused again.
    /// </summary>
    private bool _defaultFocusSet;
    /// <summary>
    /// Ensures the grid setup runs at most once per component instance.
    /// </summary>
    private bool _gridConfigured;

    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject] private CompaniesSharedStateService CompaniesState { get; set; } = null!;

    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;

    [Inject] private IdProviderService IdProvider { get; set; } = null!;

    [Inject] private EmployeesSharedStateService EmployeesState { get; set; } = null!;

    [Inject] private LoggedInUserStateService LoggedInUserState { get; set; } = null!;

    [Inject] private IPlannedShiftRpc PlannedShiftRpc { get; set; } = null!;

    [Inject] private IUrlService UrlService { get; set; }  = null!;

    private AsFluentValidator Validator { get; set; } = null!;
    
    private JsGridBase<EmployeeForExportDataView> JsGrid { get; set; } = null!;
    
    private ExportPlanningTimeDistributionDialogModel Model { get; set; } = new ExportPlanningTimeDistributionDialogModel();

    private ObservableCollection<EmployeeForExportDataView> DataItems { get; set; } = new ObservableCollection<EmployeeForExportDataView>();

    protected override async Task OnInitializedAsync()
    {
        await this.InitAsync();
    }

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (this._defaultFocusSet)
            return;

        this._defaultFocusSet = true;
        CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("filename")}", true);
    }

    private async void HandleGridRendered(bool firstRender)
    {
        // When the grid reference is not yet bound, the flag stays false, so a later render
        // retries the setup.
        if (this._gridConfigured || this.JsGrid == null)
            return;
        this._gridConfigured = true;
        await this.SetupGridAsync();
        
        // Items loaded while the grid was still null never reached it, because the grid calls in
        // LoadEmployeesAsync are null-conditional, so they are pushed here after setup.
        this.JsGrid?.SetDataSource(this.DataItems.ToArray());
    }

    private void HandleFromDateValueChange(DateTime date)
    {
        // An unchanged date skips the reload and the selection rebuild.
        if (this.Model.FromDate == date)
            return;

        this.Model.FromDate = date;

        // The load task is discarded, so the handler returns before the list is rebuilt.
        _ = this.LoadEmployeesAsync();
    }

    private void HandleToDateValueChange(DateTime date)
    {
        if (this.Model.ToDate == date)
            return;

        this.Model.ToDate = date;
        
        _ = this.LoadEmployeesAsync();
    }
    
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // Only FieldDescriptor fields get widths; any other field leaves the column untouched.
        if (args.Field is not FieldDescriptor field) return;

        var column = args.Column;

        // Fields not listed keep whatever width the column already had.
        column.Width = field.Name switch
        {
            nameof(EmployeeForExportDataView.Id) => "100px",
            nameof(EmployeeForExportDataView.EmployeeName) => "200px",
            nameof(EmployeeForExportDataView.RegistrationNumber) => "100px",
            _ => column.Width
        };
    }

    private void SetupModel()
    {
        this.Model = new ExportPlanningTimeDistributionDialogModel();
    }

    private async Task CreateExportFileAsync()
    {
        // Get selected employees, if not selected, select all.
        var idEmployees = this.JsGrid?.GetSelectedIds();
        // This is true for a null grid, a null result or an empty array; in each case every listed
        // employee is exported, so with 12 rows and none ticked, all 12 ids are sent.
        if (idEmployees is not { Length: > 0 })
        {
            idEmployees = this.DataItems.Select(o => o.Id).ToArray();
        }
        
        FileGenerationResult? result = await this.PlannedShiftRpc.ExportPlanningTimeDistributionAsync(
                this.AppCommons.AppContext.IdCompany,
                this.Model.Filename,
                this.Model.FromDate,
                this.Model.ToDate,
                idEmployees,
                Model.ProportionCriteriaSelected,
                createAsExportTask: false); 

        // A null result downloads nothing and raises nothing here.
        if (result != null)
            this.DownloadExportFile(result.Ticket);
    }

    private void DownloadExportFile(string ticket)
    {
        var filename = this.Model.Filename;
        if (!Path.HasExtension(filename))
        {
            filename += ".txt";
        }

        this.UrlService.DownloadFile(ticket);
    }
    
    private async Task LoadEmployeesAsync()
    {
        // Record selected entities
        var idPreviousVisibleEmployees = this.DataItems.Select(o => o.Id).ToList();
        // Captured before the data source is replaced below, so the earlier selection can be
        // restored.
        var idPreviousSelectedEmployees = this.JsGrid?.GetSelectedIds() ?? Array.Empty<long>();

        // Load employee
        var employees = (await this.EmployeesState.GetEntitiesAsync()).Where(o => o.NoPayExport == false).ToArray();

        // Filter employees according to permissions
        var userState = this.LoggedInUserState.State;

        // An empty category list means no restriction; otherwise only employees in the assigned
        // categories remain.
        if (userState.IdAssignedEmployeeCategories.Any())
        {
            employees = employees.Where(empl => userState.IdAssignedEmployeeCategories.Contains(empl.IdEmployeeCategory)).ToArray();
        }

        // Applied after the category filter, so an employee must pass both filters.
        if (userState.IdAssignedEmployees.Any())
        {
            employees = employees.Where(empl => userState.IdAssignedEmployees.Contains(empl.Id)).ToArray();
        }

        // Id breaks ties between identical names, which keeps the row order stable across reloads.
        employees = employees.OrderBy(empl => empl.LastName).ThenBy(empl => empl.FirstName).ThenBy(empl => empl.Id)
            .ToArray();
        
        // Filter by date range
        if (!UtilDateTime.IsZeroDate(this.Model.FromDate)) // Has dismissal occurred after FromDate?
        {
            // A zero dismissal date counts as not dismissed. With FromDate 1 March, someone
            // dismissed on 1 March is kept (>=) and someone dismissed on 28 February is dropped.
            employees = employees.Where(empl =>
                    UtilDateTime.IsZeroDate(empl.DismissalDate) || empl.DismissalDate >= this.Model.FromDate)
                .ToArray();
        }

        if (!UtilDateTime.IsZeroDate(this.Model.ToDate)) // Has hiring occurred before ToDate?
        {
            // A zero hiring date is kept; someone hired exactly on ToDate passes because of <=.
            employees = employees.Where(empl =>
                    UtilDateTime.IsZeroDate(empl.HiringDate) || empl.HiringDate <= this.Model.ToDate)
                .ToArray();
        }

        // Rewrite data items
        var dataItems = employees.Select(o => new EmployeeForExportDataView(o)).ToArray();
        this.DataItems = new ObservableCollection<EmployeeForExportDataView>(dataItems);

        // Previously selected employees that are still listed stay selected, and employees that
        // were not visible before are added as selected. For example, with A and B visible and A
        // selected, a reload listing A, B and C leaves A and C selected and B unselected.
        var selectBuffer = this.DataItems.Where(o => idPreviousSelectedEmployees.Contains(o.Id)).ToList();
        foreach (var o in this.DataItems.Where(o => idPreviousVisibleEmployees.Contains(o.Id) == false).ToArray())
        {
            if (selectBuffer.Contains(o) == false) selectBuffer.Add(o);
        }

        this.JsGrid?.SetDataSource(this.DataItems.ToArray());
        this.JsGrid?.SetSelectedIds(selectBuffer.Select(o => o.Id).ToArray());
        
        // Needed because the date handlers discard this task, so the render has to be requested
        // explicitly.
        this.StateHasChanged();
    }

    private async Task SetupGridAsync()
    {
        var tableDescriptor =
            TableDescriptorsStaticCatalogue.GetTableDescriptor<EmployeeForExportDataView>();
        
        // The callback sets column widths as each column is created from a field.
        await this.JsGrid.SetupAsync(tableDescriptor, this.HandleGridBaseColumnFromFieldCreated);
    }

    

    // Public Methods
    public async Task InitAsync()
    {
        this._defaultFocusSet = false;
        
        // Ids are reset so that the "filename" id used for focus matches the rendered input.
        this.IdProvider.Reset();
        
        this.SetupModel();
        
        // The model is replaced first, so the date filters use the fresh model's dates.
        await this.LoadEmployeesAsync();
    }

    public async Task<bool> ExportFileAsync()
    {
        if (!await this.Validator.ValidateAsync())
            return false;

        var idEmployees = this.JsGrid?.GetSelectedIds();
        // The warning appears only when nothing is selected and the list is empty; an empty
        // selection with listed rows falls through and exports every row.
        if ((idEmployees == null || !idEmployees.Any()) && !this.DataItems.Any())
        {
            this.AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Alert_Employees_SelectAtLeastOneEmployee, ToastMessageType.Warning);
            
            return false;
        }
        
        var notifyException = await this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            await this.CreateExportFileAsync();
        });

        // True only when the wrapper captured no exception while exporting.
        return notifyException == null;
    }
}
