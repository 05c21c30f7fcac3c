/*
 * Blazor code-behind for an absence-proof screen that connects an injected view model to a
 * JS-backed grid, an employee tree and a creation dialog. The view model is set up twice:
 * synchronously first, then asynchronously through the application state facade. Whenever the view
 * model raises DataChanged, a fresh array of its items goes into the grid and the component
 * re-renders. The grid is configured after rendering, because component references are only
 * assigned once the component has rendered. Dispose undoes the event subscription and disposes the
 * grid.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsenceProofsCreation;
using Zenrinia.Spa.Views.Components.Companies;

namespace Zenrinia.Spa.Views.Components.Attendance.AbsenceProofs;

public sealed partial class AbsenceProofsComponent : IDisposable {
    #region Dependencies
    [Inject]
    private IAppCommonsService AppCommons { get; set; } = default!;

    [Inject]
    private AbsenceProofsComponentViewModel ViewModel { get; set; } = default!;
    #endregion

    #region UI Properties
    public AbsenceProofsComponent() {
        // The flag starts true so that the first OnAfterRenderAsync call sets up and fills the
        // grid.
        _loadDataInGrid = true;
    }

    private JsGridBase<Zenrinia.Spa.DataViews.Attendance.AbsenceProofDataView>? JsGrid { get; set; }
    private EmployeesTree? EmployeesTree { get; set; }
    private AbsenceProofsCreationDialog? AbsenceProofsCreationDialog { get; set; }

    private bool _loadDataInGrid;
    #endregion

    #region Component Overrides
    protected override void OnInitialized() {
        ViewModel.Init();
        // Dispose removes this handler. Without that, the view model would keep calling into a
        // disposed component.
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync() {
        // Runs the async initialization under the loading-data operation type, so the facade
        // manages the wait state and catches failures.
        var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.InitAsync);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender) {
        if (_loadDataInGrid) {
            // The flag is cleared before the first await. A render that happens while setup is
            // still running therefore cannot start a second setup.
            _loadDataInGrid = false;
            await SetupGridAsync();
            // Shows whatever items the view model already holds, such as those loaded during
            // InitAsync.
            JsGrid?.SetDataSource(ViewModel.DataItems.ToArray());
        }
    }
    #endregion

    #region UI Event Handlers
    private void HandleGridCommandButtonClicked(GridBaseCommandArgs args) {
        switch (args.CommandType) {
            case GridCommandType.Add: {
                OpenAbsenceProofsCreationDialog();
                break;
            }
            case GridCommandType.Delete: {
                // The ids come from the grid's current selection and are passed straight to the
                // view model for deletion.
                long[] selectedIds = JsGrid!.GetSelectedIds();
                ViewModel.DeleteSelectedItems(selectedIds);
                break;
            }
        }
    }

    private async Task HandleSearchButtonClicked() {
        await PerformSearchAndManageResultAsync();
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args) {
        // A column with no field keeps its existing width and is not matched by name.
        if(args.Field is null) {
            return;
        }

        FieldDescriptor field = args.Field!;
        GridColumnDefinition column = args.Column!;

        // Widths are chosen by field name. For example, "Date" gets 140px, and any name not listed
        // falls to 100px.
        switch (field.Name) {
            case "Date": {
                column.Width = "140px";
                break;
            }
            case "Id": {
                column.Width = "120px";
                break;
            }
            case "IdEmployee": {
                column.Width = "200px";
                break;
            }
            case "IdVoice": {
                column.Width = "150px";
                break;
            }
            case "MaxDuration": {
                column.Width = "120px";
                break;
            }
            case "ProofType": {
                column.Width = "150px";
                break;
            }
            default: {
                column.Width = "100px";
                break;
            }
        }
    }
    #endregion

    #region Event Handlers
    /// <summary>
    /// The work is synchronous, so a completed task is returned. StateHasChanged refreshes the
    /// component's markup as well as the grid.
    /// </summary>
    private Task HandleViewModelDataChanged() {
        JsGrid?.SetDataSource(ViewModel.DataItems.ToArray());
        StateHasChanged();
        return Task.CompletedTask;
    }
    #endregion

    #region Helpers
    private void OpenAbsenceProofsCreationDialog() {
        long[] checkedEmployeesIds = EmployeesTree!.GetCheckedEmployeesIds();
        // With no employees checked, a warning toast is shown and the dialog is not opened.
        if(checkedEmployeesIds.Length == 0) {
            AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Alert_Employees_SelectAtLeastOneEmployee, ToastMessageType.Warning);
            return;
        }
        // The dialog receives the current company id together with the checked employee ids.
        AbsenceProofsCreationDialog!.ShowAsync(AppCommons.AppContext.IdCompany, checkedEmployeesIds);
    }

    private async Task SetupGridAsync() {
        var descriptor = new Zenrinia.Spa.Metadata.Attendance.AbsenceProofDataViewDescriptor();
        await JsGrid!.SetupAsync(descriptor, HandleGridBaseColumnFromFieldCreated);
    }

    private async Task PerformSearchAndManageResultAsync() {
        // Running inside the facade lets the loading state and exception handling cover both the
        // search and the grid refresh.
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () => {
            long[] employeesIdsForSearch = EmployeesTree!.GetCheckedOrAllEmployeesIds();
            await ViewModel.PerformSearchAsync(employeesIdsForSearch);
            JsGrid?.SetDataSource(ViewModel.DataItems.ToArray());
        });
    }

    public void Dispose() {
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        // The null-conditional covers disposal before the grid reference has been assigned.
        JsGrid?.Dispose();
    }
    #endregion
}
