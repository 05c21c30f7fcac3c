/*
 * Loads planned-time records for chosen employees and a date range, and deletes the records the
 * user selects after a confirmation. On init it builds the employee label dictionary on
 * PlannedTimeDataView from the shared employee state, then subscribes so each later state change
 * rebuilds it; disposal unsubscribes. Search replaces DataItems wholesale. Delete confirms first,
 * then removes records one RPC call at a time.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.PlannedTime;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Attendance.PlannedTimes;

internal class PlannedTimesComponentViewModel : BaseViewModel
{
    private readonly EmployeesSharedStateService _employeesState;
    private readonly IPlannedTimeRpc _plannedTimeRpc;
    private readonly IAppCommonsService _commons;

    public IEnumerable<PlannedTimeDataView> DataItems { get; set; } = new PlannedTimeDataView[] { };
    public PlannedTimesSearchModel SearchFormModel { get; set; } = new();

    public PlannedTimesComponentViewModel(
        IAppCommonsService commons,
        EmployeesSharedStateService employeesState,
        IPlannedTimeRpc plannedTimeRpc)
    {
        _commons = commons;
        _employeesState = employeesState;
        _plannedTimeRpc = plannedTimeRpc;
    }

    protected override async Task OnInitAsync()
    {
        await LoadEmployeesAsync();

        // Subscribing only after the first load means every later employee change rebuilds the
        // labels.
        _employeesState.Subscribe(HandleEmployeesStateChanged);
    }

    protected override void OnDispose()
    {
        base.OnDispose();

        _employeesState.Unsubscribe(HandleEmployeesStateChanged);
    }

    private Task HandleEmployeesStateChanged(StateChangedEventArgs args)
    {
        return LoadEmployeesAsync();
    }

    private async Task LoadEmployeesAsync()
    {
        var entities = await _employeesState.GetEntitiesAsync();
        var valueLabels = entities.ToValueLabels();
        // The labels are set through the type, so every PlannedTimeDataView instance shares one
        // dictionary.
        PlannedTimeDataView.EmployeesLabels = valueLabels.ToDictionary();
    }

    private async void PerformDeleteSelectedItems(IEnumerable<long> idItemsToDelete)
    {

        // The whole loop runs as a Processing operation inside the facade's RunWaitAndCatchAsync.
        await _commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            // Each id gets its own call, and DataItems is pruned right after it, so records
            // deleted before a failing call are already gone from the list.
            foreach (var id in idItemsToDelete)
            {
                await _plannedTimeRpc.DeletePlannedTimesAsync(new[] { id });
                DataItems = DataItems.Where(o => o.Id != id).ToArray();
            }

            // Listeners hear once, after the whole loop, not once for each record.
            NotifyDataChangedAsync();
        });
    }

    public void DeleteSelectedItems(IEnumerable<long> idEntities)
    {
        
        // Ids not found in DataItems are dropped, so the dialog and the delete cover only loaded
        // rows.
        var itemsToDelete = DataItems.Where(o => idEntities.Contains(o.Id)).ToArray();
        var lines = itemsToDelete.Select(o => $"{o.GetEntityDescription()} [ID {o.Id}]");
        _commons.GlobalDialogsState.ShowConfirmDelete(lines, result =>
        {
            if (result)
            {
                // The ids are fixed into an array before the asynchronous delete starts.
                PerformDeleteSelectedItems(itemsToDelete.Select(o => o.Id).ToArray());
            }
        });
        
    }

    public async Task PerformSearchAsync(IEnumerable<long> idEmployees)
    {        
        // A null date falls back to today, so clearing both dates searches only today.
        var data = await _plannedTimeRpc.GetPlannedTimesAsync(idEmployees,
            SearchFormModel.FromDate ?? UtilDateTime.Today,
            SearchFormModel.ToDate ?? UtilDateTime.Today);

        DataItems = data.Select(o => new PlannedTimeDataView(o)).ToArray();
        // An empty result still clears DataItems, and a toast says there is nothing to show.
        if (!data.Any())
        {
            _commons.ApplicationStateFacade.ShowToast(AppStrings.Commons_NoDataToShow, Util.ToastMessageType.Information);
        }
        
    }

    public Task<Employee2> GetEmployeeAsync(long id)
    {
        return _employeesState.GetEntityAsync(id);
    }

}
