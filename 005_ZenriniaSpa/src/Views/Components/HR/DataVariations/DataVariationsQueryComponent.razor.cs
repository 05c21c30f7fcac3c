/*
 * Code-behind for a Blazor component that searches data variation records and shows them in a
 * JavaScript-backed grid. Its view model is initialised synchronously first, then asynchronously
 * inside the application state facade's loading-data wrapper. After the first render the grid is
 * configured from a metadata descriptor, with a callback that sets column widths. A search reads
 * employee ids from the employees tree, has the view model fetch the matching rows and pushes the
 * view model's items into the grid. Disposing the component disposes the grid.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.ViewModels.HR;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Companies;

namespace Zenrinia.Spa.Views.Components.HR.DataVariations;

public sealed partial class DataVariationsQueryComponent : IDisposable
{
    [Inject]
    private Services.Application.IAppCommonsService AppCommons { get; set; }
    [Inject]
    private DataVariationsQueryComponentViewModel ViewModel { get; set; }
    private JsGridBase<DataViews.Application.DataVariationDataView> JsGrid { get; set; }
    private EmployeesTree EmployeesTree { get; set; }

    protected override void OnInitialized()
        => ViewModel.Init();

    protected override async Task OnInitializedAsync()
    {
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            State.RequestedOperationType.LoadingData,
            async () => { await ViewModel.InitAsync(); },
            null);
    }

    /// <summary>
    /// Setup runs only on the first render, so later re-renders do not configure the grid again.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
            await SetupGridAsync();
    }

    private void HandleGridCommandButtonClicked(GridBaseCommandArgs args)
    {
        var eventType = args.CommandType;
    }

    private async Task HandleSearchButtonClicked()
    {
        await PerformSearchAndManageResultAsync();
    }

    /// <summary>
    /// Called for each column the grid builds from a metadata field. A column with no field keeps
    /// its current width. Example: VariationDateTime gets 150px, the three description fields get
    /// 200px, and any other field, such as an id, gets 100px.
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field == null)
            return;

        var col = args.Column;

        switch (args.Field.Name)
        {
            case nameof(DataViews.Application.DataVariationDataView.OwnerObjectDescription):
            case nameof(DataViews.Application.DataVariationDataView.ParentObjectDescription):
            case nameof(DataViews.Application.DataVariationDataView.TargetObjectDescription):
                col.Width = "200px";
                break;
            case nameof(DataViews.Application.DataVariationDataView.VariationDateTime):
                col.Width = "150px";
                break;
            default:
                col.Width = "100px";
                break;
        }
    }

    private async Task SetupGridAsync()
    {
        var metadata = new Metadata.Application.DataVariationDataViewDescriptor();
        // The width callback is passed here, so widths are applied while the grid builds its
        // columns from the descriptor.
        await JsGrid.SetupAsync(metadata, HandleGridBaseColumnFromFieldCreated);
    }

    private async Task PerformSearchAndManageResultAsync()
    {
        // The whole search, including the grid refresh, runs inside the loading-data operation, so
        // the facade covers both the wait state and any thrown error.
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            State.RequestedOperationType.LoadingData,
            async () =>
            {
                var idEmployees = EmployeesTree.GetCheckedOrAllEmployeesIds();
                await ViewModel.PerformSearchAsync(idEmployees);

                // The grid is refreshed only when the reference exists; the view model still holds
                // the results either way.
                if (JsGrid != null)
                    JsGrid.SetDataSource(ViewModel.DataItems);
            },
            null);
    }

    public void Dispose()
    {
        JsGrid?.Dispose();
    }
}
