/*
 * Displays all employee event categories in a JavaScript-backed grid with an edit dialog for
 * adding, copying and editing them. The view model is initialized and subscribed in OnInitialized,
 * then loads its data asynchronously in OnInitializedAsync under the loading-state wrapper. The
 * first after-render pass sets up the grid and pushes the current rows; later changes arrive
 * through the view model's DataChanged event, which refreshes the grid. Grid commands either open
 * the edit dialog with an entity from the view model or delete the selected rows.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.State;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeEventsCategories;

public sealed class EmployeeEventsCategoriesComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Starts true and is cleared on the first after-render pass, so grid setup and the initial
    /// data push run only once per component instance.
    /// </summary>
    private bool _loadDataInGrid = true;

    [Inject]
    private IAppCommonsService Commons { get; set; } = null!;

    [Inject]
    private EmployeeEventsCategoriesComponentViewModel ViewModel { get; set; } = null!;

    private JsGridBase<EmployeeEventsCategoryDataView>? JsGrid { get; set; }

    private EmployeeEventsCategoryEditDialog? EditDialog { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            // Cleared before awaiting setup so that after-render calls arriving during the await
            // skip this block.
            _loadDataInGrid = false;
            await SetupGridAsync();
            // Pushes whatever rows the view model holds at this moment; rows loaded later reach
            // the grid through DataChanged.
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
        }
    }

    protected override void OnInitialized()
    {
        // Synchronous Init runs before the handler is attached; the data load happens afterwards
        // in OnInitializedAsync.
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    /// <summary>
    /// Loading is wrapped with the LoadingData operation type, and exceptions are handled by the
    /// facade.
    /// </summary>
    protected override async Task OnInitializedAsync()
        => await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.InitAsync);

    /// <summary>
    /// Exceptions from any command branch are passed to RunAndCatch instead of leaving the handler.
    /// </summary>
    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
        => Commons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Copy:
                {
                    var id = JsGrid!.GetSingleSelectedId();
                    var entity = ViewModel.GetItemAsCopy(id);
                    OpenEditingWindow(entity);
                    break;
                }
                case GridCommandType.Edit:
                {
                    var id = JsGrid!.GetSingleSelectedId();
                    var entity = ViewModel.GetItemForEdit(id);
                    OpenEditingWindow(entity);
                    break;
                }
                case GridCommandType.Add:
                {
                    // Unlike employee events, a new category gets no owner id before the dialog
                    // opens.
                    var entity = ViewModel.GetNewItemForEdit();
                    OpenEditingWindow(entity);
                    break;
                }
                case GridCommandType.Delete:
                {
                    var ids = JsGrid!.GetSelectedIds();
                    ViewModel.DeleteItems(ids);
                    break;
                }
                // Command types not listed here do nothing.
                default:
                    return;
            }
        });

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field is null)
        {
            return;
        }

        // Only Id and Name get explicit widths; other columns keep whatever width the grid assigns
        // by default.
        switch (args.Field.Name)
        {
            case nameof(EmployeeEventsCategory2.Id):
                args.Column.Width = "70px";
                break;
            case nameof(EmployeeEventsCategory2.Name):
                args.Column.Width = "250px";
                break;
        }
    }

    /// <summary>
    /// Each DataChanged replaces the grid contents with a fresh array of rows and requests a
    /// re-render.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
        StateHasChanged();
        return Task.CompletedTask;
    }

    private void OpenEditingWindow(EmployeeEventsCategory2 entity)
        => EditDialog?.Show(entity);

    private async Task SetupGridAsync()
    {
        // The descriptor is chosen by the view model's EntityType rather than by the data view
        // type.
        var td = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
        await JsGrid!.SetupAsync(td, HandleGridBaseColumnFromFieldCreated);
    }

    /// <summary>
    /// The handler is detached before the grid is disposed, so a late DataChanged cannot reach the
    /// disposed grid.
    /// </summary>
    public void Dispose()
    {
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-employee-events-categories");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-employee-events-categories__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-employee-events-categories__grid-header as-grid__header\"></div>");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-employee-events-categories__grid-container as-grid__container");
        builder.OpenComponent<JsGridBase<EmployeeEventsCategoryDataView>>(7);
        builder.AddAttribute(8, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        builder.AddAttribute(9, "GridId", "employee-events-categories");
        builder.AddComponentReferenceCapture(10, component => JsGrid = (JsGridBase<EmployeeEventsCategoryDataView>)component);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // No Closed callback is attached, so this component does not react to the edit dialog's
        // result itself.
        builder.OpenComponent<EmployeeEventsCategoryEditDialog>(12);
        builder.AddComponentReferenceCapture(13, component => EditDialog = (EmployeeEventsCategoryEditDialog)component);
        builder.CloseComponent();
    }
}
