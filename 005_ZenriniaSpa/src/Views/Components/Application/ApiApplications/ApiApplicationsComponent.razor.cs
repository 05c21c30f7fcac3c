/*
 * Shows the API applications in a JavaScript grid and routes its toolbar commands to the view
 * model. Init and the DataChanged subscription happen on initialization, and the data loads in
 * OnInitializedAsync. The grid is set up only in the render after that, once its reference exists,
 * and later data changes push a fresh array to it. Dispose removes the subscription and disposes
 * the view model and the grid.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Application;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.ViewModels.Application;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.Application.ApiApplications;

/// <summary>
/// Grid of the API applications with new, edit, copy and delete commands.
/// </summary>
public sealed partial class ApiApplicationsComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Set once data loading finishes; the next render sets the grid up.
    /// </summary>
    private bool _loadDataInGrid;

    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject]
    private ApiApplicationsComponentViewModel ViewModel { get; set; } = null!;

    private JsGridBase<ApiApplicationDataView>? JsGrid { get; set; }

    private ApiApplicationEditDialog? EditDialog { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The grid reference is assigned only after a render, so while it is null the flag stays
        // set and a later render retries. Clearing the flag first makes the setup run only once.
        if (_loadDataInGrid && JsGrid is not null)
        {
            _loadDataInGrid = false;

            var descriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
            await JsGrid.SetupAsync(descriptor, HandleGridBaseColumnFromFieldCreated);

            // ToArray gives the grid a snapshot of the current items.
            JsGrid.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
        }
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.InitAsync);

        _loadDataInGrid = true;
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    OpenEditingWindow(ViewModel.GetNewItemForEdit());
                    break;

                case GridCommandType.Edit:
                    // Edit and copy use the single selected row id; delete takes all the selected
                    // ids.
                    OpenEditingWindow(ViewModel.GetItemForEdit(JsGrid!.GetSingleSelectedId()));
                    break;

                case GridCommandType.Copy:
                    OpenEditingWindow(ViewModel.GetItemAsCopy(JsGrid!.GetSingleSelectedId()));
                    break;

                case GridCommandType.Delete:
                    ViewModel.DeleteItems(JsGrid!.GetSelectedIds());
                    break;
            }
        });
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // Columns not built from a field keep their default width.
        if (args.Field is null)
        {
            return;
        }

        switch (args.Field.Name)
        {
            case nameof(ApiApplicationDataView.Id):
                args.Column.Width = "70px";
                break;

            case nameof(ApiApplicationDataView.ApplicationName):
                args.Column.Width = "200px";
                break;
        }
    }

    private Task HandleViewModelDataChanged()
    {
        // Before the first setup JsGrid may be null; the items then reach the grid through the
        // setup's own SetDataSource call.
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
        StateHasChanged();

        return Task.CompletedTask;
    }

    private void OpenEditingWindow(ApiApplication2 entity)
    {
        EditDialog?.Show(entity);
    }

    public void Dispose()
    {
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        ViewModel.Dispose();
        JsGrid?.Dispose();
    }
}
