/*
 * Displays company assets in a JavaScript grid and edits them through an embedded
 * CompanyAssetEditDialog. Initialization prepares the view model and subscribes to its DataChanged
 * event, then loads data behind a loading indicator. It then sets a flag so that the next
 * after-render sets up the columns from the entity's table descriptor and fills the grid. Grid
 * commands map to view-model calls: add, edit and copy open the dialog, and delete goes straight
 * to the view model. DataChanged pushes fresh rows into the grid; Dispose unsubscribes and
 * disposes the grid.
 */
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.State;

namespace Zenrinia.Spa.Views.Components.HR.CompanyAssets;

public sealed class CompanyAssetsComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Set only after InitAsync completes, and consumed by the next OnAfterRenderAsync, where the
    /// captured JsGrid reference exists.
    /// </summary>
    private bool _loadDataInGrid;

    [Inject]
    private IAppCommonsService Commons { get; set; } = default!;

    [Inject]
    private CompanyAssetsComponentViewModel ViewModel { get; set; } = default!;

    private JsGridBase<CompanyAssetDataView>? JsGrid { get; set; }

    private CompanyAssetEditDialog? EditDialog { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (!_loadDataInGrid)
        {
            return;
        }
        // Cleared before the awaits, so a render that happens during grid setup does not start the
        // setup a second time.
        _loadDataInGrid = false;

        await SetupGridAsync();
        // The initial fill passes false as the second argument, while later updates from
        // DataChanged pass true.
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.InitAsync);

        _loadDataInGrid = true;
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        // Runs inside RunAndCatch, so an exception from a view-model lookup goes to the facade
        // instead of escaping the grid event. Edit and Copy act on the single selected id; Delete
        // takes every selected id.
        Commons.ApplicationStateFacade.RunAndCatch(() =>
                {
                    switch (args.CommandType)
                    {
                        case GridCommandType.Add:
                            OpenEditingWindow(ViewModel.GetNewItemForEdit());
                            break;

                        case GridCommandType.Edit:
                            var itemIdToEdit = JsGrid!.GetSingleSelectedId();
                            OpenEditingWindow(ViewModel.GetItemForEdit(itemIdToEdit));
                            break;

                        case GridCommandType.Copy:
                            var itemIdToCopy = JsGrid!.GetSingleSelectedId();
                            OpenEditingWindow(ViewModel.GetItemAsCopy(itemIdToCopy));
                            break;

                        case GridCommandType.Delete:
                            var itemIdToDelete = JsGrid!.GetSelectedIds();
                            ViewModel.DeleteItems(itemIdToDelete);
                            break;
                    }
                });
    }

    /// <summary>
    /// Sets fixed widths for the id column and the four text or lookup columns; columns for any
    /// other field keep the grid default. Arguments without a field are ignored.
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        var field = args.Field;
        var column = args.Column;

        if (field is null)
        {
            return;
        }

        switch (field.Name)
        {
            case nameof(CompanyAssetDataView.Id):
                column.Width = "70px";
                break;

            case nameof(CompanyAssetDataView.Name):
            case nameof(CompanyAssetDataView.Code):
            case nameof(CompanyAssetDataView.Remarks):
            case nameof(CompanyAssetDataView.IdAssignedEmployee):
                column.Width = "150px";
                break;
        }
    }

    /// <summary>
    /// Subscribed in OnInitialized; it refreshes the grid rows and re-renders this component after
    /// the view model reports new data.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
        StateHasChanged();

        return Task.CompletedTask;
    }

    private void OpenEditingWindow(Gallerio.Zenrinia.DomainModel.HR.CompanyAsset2 entity)
    {
        // No close callback is passed, so this page takes no action of its own on the dialog's
        // result.
        EditDialog?.Show(entity);
    }

    private async Task SetupGridAsync()
    {
        ITableDescriptor tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
        await JsGrid!.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    public void Dispose()
    {
        // Unsubscribing stops the view model from calling into this component after it is gone.
        ViewModel.DataChanged -= HandleViewModelDataChanged;

        JsGrid?.Dispose();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-company-assets");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-company-assets__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-company-assets__grid-header as-grid__header\"></div>");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-company-assets__grid-container as-grid__container");
        builder.OpenComponent<JsGridBase<CompanyAssetDataView>>(7);
        builder.AddAttribute(8, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        builder.AddAttribute(9, "GridId", "company-assets");
        builder.AddComponentReferenceCapture(10, value => JsGrid = (JsGridBase<CompanyAssetDataView>)value);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Rendered beside the grid section and kept mounted; it draws its window only while shown.
        builder.OpenComponent<CompanyAssetEditDialog>(12);
        builder.AddComponentReferenceCapture(13, value => EditDialog = (CompanyAssetEditDialog)value);
        builder.CloseComponent();
    }
}
