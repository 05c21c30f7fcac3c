/*
 * Lists employee levels in a grid whose command buttons add, edit, copy or delete them. On
 * initialization the view model is set up, its DataChanged event is subscribed, and data is loaded
 * from shared state inside the facade's loading wrapper. Only a successful load flags the next
 * after-render to set up the grid's columns and fill it. Add, edit and copy open the edit dialog,
 * while delete goes to the view model, whose DataChanged event refills the grid. Dispose
 * unsubscribes from that event and disposes the grid.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.State;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeLevels;

public sealed class EmployeeLevelsComponent : ComponentBase, IDisposable {

    [Inject]
    private IAppCommonsService AppCommons { get; set; }

    [Inject]
    private EmployeeLevelsComponentViewModel ViewModel { get; set; }

    private JsGridBase<EmployeeLevelDataView> JsGrid { get; set; }

    private EmployeeLevelEditDialog EditDialog { get; set; }

    /// <summary>
    /// Set only after a successful load and consumed by the first after-render that sees it, so
    /// grid setup runs once.
    /// </summary>
    private bool _loadDataInGrid = false;


    /// <summary>
    /// If the load failed, the flag stays false and the grid is left without columns or data.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender) {
        if (_loadDataInGrid) {
            _loadDataInGrid = false;
            await SetupGridAsync();
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        }
    }

    protected override void OnInitialized() {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync() {
        // The facade returns the caught exception instead of throwing it, so null means the load
        // succeeded.
        var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.LoadDataFromStateAsync);
        _loadDataInGrid = exception == null;
    }

    /// <summary>
    /// Errors from reading the selection or from the view model are caught by the facade rather
    /// than escaping the click handler. Edit and copy act on the single selected id, while delete
    /// passes every selected id.
    /// </summary>
    private void HandleCommandButtonClicked(GridBaseCommandArgs args) {
        AppCommons.ApplicationStateFacade.RunAndCatch(() => {
            switch (args.CommandType) {
                case GridCommandType.Add:
                    OpenEditingWindow(ViewModel.GetNewItemForEdit());
                    break;

                case GridCommandType.Edit: {
                        var selectedItemId = JsGrid.GetSingleSelectedId();
                        OpenEditingWindow(ViewModel.GetItemForEdit(selectedItemId));
                        break;
                    }

                case GridCommandType.Copy: {
                        var selectedItemId = JsGrid.GetSingleSelectedId();
                        OpenEditingWindow(ViewModel.GetItemAsCopy(selectedItemId));
                        break;
                    }

                case GridCommandType.Delete: {
                        var selectedItemsIds = JsGrid.GetSelectedIds();
                        ViewModel.DeleteItems(selectedItemsIds);
                        break;
                    }

                default:
                    break;
            }
        });
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args) {
        if (args.Field is null) {
            return;
        }
        var field = args.Field;
        var column = args.Column;
        // Lowering the first letter lets "Code" and "code" both match, giving 100px. Fields not
        // listed keep the grid's default width.
        switch (UtilFormat.ToLowerFirst(field.Name)) {
            case "id": {
                    column.Width = "70px";
                    break;
                }
            case "code": {
                    column.Width = "100px";
                    break;
                }
            case "name": {
                    column.Width = "200px";
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// The event can be raised outside the renderer's context, so StateHasChanged is marshalled
    /// through InvokeAsync. The grid is refilled directly because setting the data source does not
    /// depend on a render.
    /// </summary>
    private async Task HandleViewModelDataChanged() {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// EditDialog is captured during rendering, so it is set before any grid command can arrive.
    /// </summary>
    private void OpenEditingWindow(EmployeeLevel2 entity) {
        EditDialog.Show(entity);
    }

    private async Task SetupGridAsync() {
        var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
        await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    /// <summary>
    /// Unsubscribing stops the view model from calling back into a removed component.
    /// </summary>
    public void Dispose() {
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        this.JsGrid?.Dispose();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-employee-levels");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-employee-levels__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-employee-levels__grid-header as-grid__header\"></div>");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-employee-levels__grid-container as-grid__container");
        builder.OpenComponent<JsGridBase<EmployeeLevelDataView>>(7);
        builder.AddAttribute(8, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        builder.AddAttribute(9, "GridId", "employee-levels");
        builder.AddComponentReferenceCapture(10, value => JsGrid = (JsGridBase<EmployeeLevelDataView>)value);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        // The edit dialog is always rendered beside the grid section, so its reference exists
        // whenever a command opens it.
        builder.OpenComponent<EmployeeLevelEditDialog>(12);
        builder.AddComponentReferenceCapture(13, value => EditDialog = (EmployeeLevelEditDialog)value);
        builder.CloseComponent();
    }
}
