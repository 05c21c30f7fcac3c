/*
 * Displays planned times in a JavaScript-backed grid, next to an employees tree, and lets the user
 * create, edit, delete and search them. The injected view model holds the rows. On initialization
 * the component subscribes to the view model's DataChanged event and awaits its async init. On the
 * first after-render call it sets up the grid columns and pushes the rows. Grid commands open the
 * creation dialog, open the edit dialog for the single selected row, or pass the selected ids to
 * the view model for deletion. Dispose removes the event subscription and disposes the grid.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Metadata.Attendance;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Attendance.PlannedTimes.PlannedTimeEdit;
using Zenrinia.Spa.Views.Components.Attendance.PlannedTimes.PlannedTimesCreation;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Layout.TabPages;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Attendance.PlannedTimes;
public sealed partial class PlannedTimesComponent : IDisposable, ITabPageComponent
{
    /// <summary>
    /// Limits grid setup and the initial data push to the first after-render call. It is cleared
    /// before the await, so another render during setup does not repeat the work.
    /// </summary>
    private bool _loadDataInGrid = true;

    #region Dependency injection

    [Inject] private Services.Application.IAppCommonsService AppCommons { get; set; }
    [Inject] private PlannedTimesComponentViewModel ViewModel { get; set; }

    #endregion

    #region Properties: View referencies

    private JsGridBase<PlannedTimeDataView> JsGrid { get; set; }
    private EmployeesTree EmployeesTree { get; set; }
    private PlannedTimesCreationDialog PlannedTimesCreationDialog { get; set; }
    private PlannedTimeEditDialog PlannedTimeEditDialog { get; set; }

    #endregion

    #region Component Life cycle

    protected override void OnInitialized()
    {
        ViewModel.Init();
        // Dispose removes this handler, so the view model stops calling into the component once it
        // is gone.
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.InitAsync);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            _loadDataInGrid = false;

            await SetupGridAsync();

            JsGrid?.SetDataSource(ViewModel.DataItems.ToArray(), false);
        }
    }

    #endregion


    #region View events handling

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    OpenCreationDialog();
                    break;
                case GridCommandType.Edit:
                    // Single throws if no row, or more than one row, has the selected id. The
                    // exception is raised inside the delegate passed to RunAndCatch.
                    var idForEdit = JsGrid.GetSingleSelectedId();
                    var selectedRow = ViewModel.DataItems.Where(o => o.Id == idForEdit).Single();
                    OpenEditingWindow(selectedRow);
                    break;
                case GridCommandType.Delete:
                    var selectedIds = JsGrid.GetSelectedIds();
                    ViewModel.DeleteSelectedItems(selectedIds);
                    break;
            }
        }
        );
    }

    private async Task HandleSearchButtonClicked()
    {
        await PerformSearchAndManageResultAsync();
    }

    public void ParentTabPageUpdated()
    {
        // The returned task is not awaited, so this method returns before the search completes.
        PerformSearchAndManageResultAsync();
    }

    #endregion



    #region View evetns handling

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // Columns not built from a field keep the width they already had.
        if (args.Field == null)
        {
            return;
        }

        var field = args.Field;
        var column = args.Column;

        // For example, the IdEmployee and Notes columns get 200px and every other field column
        // gets 100px.
        column.Width = field.Name switch
        {
            nameof(PlannedTimeDataView.IdEmployee) => "200px",
            nameof(PlannedTimeDataView.Notes) => "200px",
            _ => "100px"
        };
    }

    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.DataItems.ToArray(), true);
        StateHasChanged();
        return Task.CompletedTask;
    }

    #endregion

    #region Other Methods


    private void OpenEditingWindow(PlannedTime2 entity)
    {
        PlannedTimeEditDialog.Show(entity, (dlg, entity) => {
            if (dlg != DialogClosedResult.Saved)
            {
                return;
            }

            // This lambda's entity is the one handed back by the dialog. Any row with the same id
            // is dropped and the new view appended, so editing id 5 in [3, 5, 7] yields [3, 7, 5].
            var list = ViewModel.DataItems.Where(o => o.Id != entity.Id).ToList();
            list.Add(new PlannedTimeDataView(entity));
            ViewModel.DataItems = list;
            // Assigning a new list does not itself update the grid, so the grid is refreshed here.
            HandleViewModelDataChanged();
        });
    }

    private void OpenCreationDialog()
    {
        var idEmployees = EmployeesTree.GetCheckedEmployeesIds();

        // Creation needs at least one checked employee. Otherwise a warning toast is shown and the
        // dialog does not open.
        if (idEmployees.Length == 0)
        {
            AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Alert_Employees_SelectAtLeastOneEmployee, Util.ToastMessageType.Warning);
            return;
        }

        PlannedTimesCreationDialog.Show(AppCommons.AppContext.IdCompany, idEmployees, null);
    }

    private async Task SetupGridAsync()
    {
        var metadata = new PlannedTimeDataViewDescriptor();
        // The callback sets each column's width as it is created from a descriptor field.
        await JsGrid.SetupAsync(metadata, HandleGridBaseColumnFromFieldCreated);
    }

    private async Task PerformSearchAndManageResultAsync()
    {
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async() => {
            // Search takes its ids from GetCheckedOrAllEmployeesIds, while creation uses
            // GetCheckedEmployeesIds together with an explicit empty check.
            var checkedEmployeesIds = EmployeesTree.GetCheckedOrAllEmployeesIds();
            await ViewModel.PerformSearchAsync(checkedEmployeesIds);
            JsGrid?.SetDataSource(ViewModel.DataItems.ToArray(), false);
        });
    }

    public void Dispose()
    {
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }

    #endregion

}
