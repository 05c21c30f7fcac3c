/*
 * Shows one employee's health checks in a JavaScript grid and lets the user add, edit or delete
 * them through an edit dialog. Show stores the employee in the view model and makes the dialog
 * visible. The next render then sets up the grid, loads the view model, and fills the grid. Later
 * data changes in the view model reach the grid through its DataChanged event. Hiding the dialog
 * resets the view model and clears the grid-rendered flag, so each new Show sets up the grid and
 * reloads the data again.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Metadata;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckEdit;
using Zenrinia.Spa.ViewModels.HR;
using Zenrinia.Spa.Services.Application;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks;

public sealed partial class EmployeeHealthChecksDialog : IDisposable {

    private bool _gridRendered;
    private bool _isVisible;

    [Inject]
    private IAppCommonsService AppCommons { get; set; }

    [Inject]
    private EmployeeHealthChecksDialogViewModel ViewModel { get; set; }
    /// <summary>
    /// Setting the same value does nothing, so a repeated Show or hide does not trigger another
    /// reset.
    /// </summary>
    private bool IsVisible {
        get => _isVisible;
        set {
            if (_isVisible == value) {
                return;
            }
            _isVisible = value;
            if (!_isVisible) {
                // Clearing this flag makes the next visible render set up the grid and reload the
                // data again.
                _gridRendered = false;
                ViewModel.Reset();
            }
        }
    }
    private JsGridBase<EmployeeHealthCheckDataView>? JsGrid { get; set; }
    private EmployeeHealthCheckEditDialog? EditDialog { get; set; }

    protected override void OnInitialized() {
        this.ViewModel.DataChanged += this.HandleViewModelDataChanged;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender) {

        await base.OnAfterRenderAsync(firstRender);

        // This runs after render because JsGrid is only assigned once the markup holding it has
        // rendered; the flag limits setup and loading to once per time the dialog is shown.
        if (IsVisible && !_gridRendered) {
            await SetupGridAsync();
            // The flag is set before the load is awaited, so renders that happen while the data
            // loads do not start a second setup.
            _gridRendered = true;

            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () => await ViewModel.InitAsync());

            if(JsGrid is not null) {
                var array = ViewModel.Data.DataItems.ToArray();
                JsGrid.SetDataSource(array, false);
            }

        }
    }

    /// <summary>
    /// Column widths are chosen by field name: IsSuitable gets 120px, the two "Has" flags 160px,
    /// and every other field 100px.
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args) {
        if (args.Field is null) {
            return;
        }
        var column = args.Column;
        switch (args.Field.Name) {
            case nameof(EmployeeHealthCheckDataView.IsSuitable):
                column.Width = "120px";
                break;
            case nameof(EmployeeHealthCheckDataView.HasPrescriptions):
            case nameof(EmployeeHealthCheckDataView.HasLimitations):
                column.Width = "160px";
                break;
            default:
                column.Width = "100px";
                break;
        }
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args) {

        // Every command runs inside RunAndCatch, so exceptions from the view model calls are
        // handled there.
        AppCommons.ApplicationStateFacade.RunAndCatch(async () => {

            switch (args.CommandType) {
                case GridCommandType.Edit: {

                    // Edit needs a single selected row; its attributes are loaded separately and
                    // passed to the dialog next to the health check.
                    var idEmployeeHealthCheck = JsGrid!.GetSingleSelectedId();
                    var employeeHealthCheckForEdit = ViewModel.GetItemForEdit(idEmployeeHealthCheck);

                    var attributes = (await ViewModel.GetEmployeeHealthCheckAttributesAsync(idEmployeeHealthCheck)).ToArray();
                    OpenEditingWindow(employeeHealthCheckForEdit, attributes, null);
                    break;
                }
                case GridCommandType.Add: {

                    var newHealthCheck = ViewModel.GetNewItemForEdit();
                    // A new health check takes the employee set by Show, so Add depends on Show
                    // having been called first.
                    newHealthCheck.IdEmployee = ViewModel.Employee!.Id;
                    OpenEditingWindow(newHealthCheck, Enumerable.Empty<EmployeeHealthCheckAttribute2>(), null);
                    break;
                }
                case GridCommandType.Delete: {
                    var idsEmployeeHealthCheck = JsGrid!.GetSelectedIds();
                    ViewModel.DeleteItems(idsEmployeeHealthCheck);
                    break;
                }
            }
        });
    }

    private Task HandleViewModelDataChanged() {

        var array = ViewModel.Data.DataItems.ToArray();
        JsGrid?.SetDataSource(array, true);

        StateHasChanged();

        return Task.CompletedTask;
    }

    private void HandleEmployeeHealthCheckEditDialogClosed(DialogClosedResult result, EmployeeHealthCheck2 healthCheckEdited) {

        if (result is DialogClosedResult.Cancel) {
            return;
        }

        // Results of Cancel are dropped; saved health checks go to the view model, whose data
        // changes then reach the grid through HandleViewModelDataChanged.
        ViewModel.AddOrUpdateEmployeeHealthCheckAsync(healthCheckEdited);
    }

    /// <summary>
    /// Every caller here passes null as the health check to renew.
    /// </summary>
    private void OpenEditingWindow(EmployeeHealthCheck2 entity, IEnumerable<EmployeeHealthCheckAttribute2> attributes, long? idEmployeeHealthCheckToRenew) {
        EditDialog?.Show(entity, attributes, idEmployeeHealthCheckToRenew);
    }

    private async Task SetupGridAsync() {
        var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor<EmployeeHealthCheckDataView>();
        await JsGrid!.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    public void Show(Employee2 employee) {
        ViewModel.Employee = employee;
        IsVisible = true;
        StateHasChanged();
    }

    public void Dispose() {
        JsGrid?.Dispose();
        // Removes the handler added in OnInitialized so the view model no longer calls back into
        // this disposed component.
        this.ViewModel.DataChanged -= this.HandleViewModelDataChanged;
    }
}
