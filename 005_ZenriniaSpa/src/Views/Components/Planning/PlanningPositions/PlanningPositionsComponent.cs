/*
 * Lists planning positions in a JavaScript-backed grid and opens a position edit dialog for the
 * copy, edit and add commands, while delete goes straight to the view model. OnInitialized
 * prepares the view model and subscribes to DataChanged. OnInitializedAsync loads data through the
 * injected application state facade, and only a null error arms the flag that lets the next
 * after-render pass set up and fill the grid. Later view-model changes replace the grid's data
 * source and re-render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Zenrinia.Spa.DataViews.Planning;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Metadata;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningPositions;

public sealed class PlanningPositionsComponent: ComponentBase, IDisposable
{
    #region ** Propiedades Inyectadas **

    [Inject]
    private ApplicationStateFacadeService ApplicationStateFacade { get; set; } = default!;

    [Inject]
    private PlanningPositionsComponentViewModel ViewModel { get; set; } = default!;

    #endregion

    #region ** Vistas **

    private JsGridBase<PlanningPositionDataView> JsGrid { get; set; }

    private PlanningPositionEditDialog EditDialog { get; set; } = default!;

    #endregion

    #region ** Manejadores de Eventos y Métodos Asíncronos **

    /// <summary>
    /// Set once the first load succeeds. It is cleared before the await so a re-render during
    /// setup does not start a second setup.
    /// </summary>
    private bool _loadDataInGrid = false;

    /// <summary>
    /// Setup is gated by the flag because the grid reference exists only after rendering and the
    /// load can finish after the first render.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            _loadDataInGrid = false;

            await this.SetupGridAsync();

            //Load the data
            if (JsGrid?.JsGridCreated == true)
            {
                // Fills the grid with a snapshot array of the items only when the JavaScript grid
                // reports it was created.
                JsGrid.SetDataSource(ViewModel.Data.DataItems.ToArray());
            }
        }
    }

    protected override void OnInitialized()
    {
        // Init runs before the subscription and before the load started in OnInitializedAsync.
        this.ViewModel.Init();

        this.ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        // A non-null error leaves the flag false, so the grid is never set up or filled for this
        // instance.
        var error = await this.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, this.ViewModel.LoadDataFromStateAsync);
        _loadDataInGrid = error == null;
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field == null) { return; }

        // For example, a field named Name gets a 200px column and every other named field gets
        // 100px. A null field leaves the width unchanged.
        switch (args.Field.Name)
        {
            case "Name":
                args.Column.Width = "200px";
                break;
            default:
                args.Column.Width = "100px";
                break;
        }
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        this.ApplicationStateFacade.RunAndCatch(() =>
        {
            // Copy and Edit act on one selected id, Add needs no selection, and Delete passes
            // every selected id to the view model. Command types not listed do nothing.
            switch (args.CommandType)
            {
                case GridCommandType.Copy:
                    var viewId = this.JsGrid.GetSingleSelectedId();
                    var entityForCopy = ViewModel.GetItemAsCopy(viewId);
                    this.OpenEditingWindow(entityForCopy);
                    break;
                case GridCommandType.Edit:
                    var editId = this.JsGrid.GetSingleSelectedId();
                    var entityForEdit = ViewModel.GetItemForEdit(editId);
                    this.OpenEditingWindow(entityForEdit);
                    break;
                case GridCommandType.Add:
                    var entityForNew = ViewModel.GetNewItemForEdit();
                    this.OpenEditingWindow(entityForNew);
                    break;
                case GridCommandType.Delete:
                    var deleteIds = this.JsGrid.GetSelectedIds();
                    ViewModel.DeleteItems(deleteIds);
                    break;
            }
        });
    }

    private Task HandleViewModelDataChanged()
    {
        // This is skipped while JsGrid is null. After a successful load, the after-render setup
        // fills the grid anyway.
        this.JsGrid?.SetDataSource(this.ViewModel.Data.DataItems.ToArray());

        this.StateHasChanged();

        return Task.CompletedTask;
    }

    #endregion

    #region ** Métodos Privados **

    private void OpenEditingWindow(PlanningPosition2 entity)
    {
        // No dialog opens if its reference has not been captured yet.
        this.EditDialog?.Show(entity);
    }

    private async Task SetupGridAsync()
    {
        // The entity type picks the table descriptor that defines the grid's columns. Each column
        // created from a field then goes through the width callback.
        var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(this.ViewModel.EntityType);

        await this.JsGrid.SetupAsync(
            metadata: tableDescriptor,
            columnFromFieldCreatedCallback: HandleGridBaseColumnFromFieldCreated);
    }

    #endregion

    #region ** Vista **

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The numeric arguments are fixed sequence numbers used by Blazor's render-tree diffing,
        // so new frames need new unique literals.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-planning-positions");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-planning-positions__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-planning-positions__grid-header as-grid__header\"></div>\r\n        ");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-planning-positions__grid-container as-grid__container");

        builder.OpenComponent<JsGridBase<PlanningPositionDataView>>(7);
        builder.AddAttribute(8, "GridId", "planning-positions");
        builder.AddAttribute(9, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        // JsGrid is assigned only after render, so nothing before OnAfterRenderAsync can rely on
        // it.
        builder.AddComponentReferenceCapture(10, gridReference => this.JsGrid = (JsGridBase<PlanningPositionDataView>)gridReference);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(11, "\r\n\r\n");

        builder.OpenComponent<PlanningPositionEditDialog>(12);
        // EditDialog is captured the same way, hence the null-conditional call in
        // OpenEditingWindow.
        builder.AddComponentReferenceCapture(13, dialogReference => this.EditDialog = (PlanningPositionEditDialog)dialogReference);
        builder.CloseComponent();
    }

    #endregion

    public void Dispose()
    {
        // Disposes the grid if one was captured, then detaches the handler so DataChanged no
        // longer reaches this component.
        this.JsGrid?.Dispose();
        this.ViewModel.DataChanged -= HandleViewModelDataChanged;
    }
}
