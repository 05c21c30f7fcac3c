/*
 * Shows planning configurations in a JavaScript-backed grid and opens an edit dialog for the copy,
 * edit and add commands, while delete goes straight to the view model. OnInitialized prepares the
 * view model and subscribes to DataChanged. OnInitializedAsync then loads data through the
 * application state facade, and only a successful load arms a flag. The next after-render pass
 * uses that flag to set up the grid from table metadata and fill it. Later view-model changes
 * replace the grid's data source and re-render, and Dispose detaches the handler and disposes the
 * grid.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.DataViews.Planning;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningConfigurations;

public sealed class PlanningConfigurationsComponent : ComponentBase, IDisposable
{
    #region ** Inyection Properties **

    [Inject]
    private IAppCommonsService AppCommons { get; set; } = default!;

    [Inject]
    private PlanningConfigurationsComponentViewModel ViewModel { get; set; } = default!;

    #endregion

    #region ** Views **

    private JsGridBase<PlanningConfigurationDataView> JsGrid { get; set; } = default!;

    private Zenrinia.Spa.Views.Components.Planning.PlanningConfigurations.PlanningConfigurationEdit.PlanningConfigurationEditDialog EditDialog { get; set; } = null!;

    #endregion

    #region ** Manejadores de Eventos y Métodos Asíncronos **

    /// <summary>
    /// Set once the first load succeeds. It is reset before awaiting setup so that overlapping
    /// renders run setup only once.
    /// </summary>
    private bool _loadDataInGrid = false;

    /// <summary>
    /// The flag decides setup, not firstRender, for two reasons: the JsGrid reference is assigned
    /// only once rendering has run, and the load can finish after the first render. So setup runs
    /// on the first pass after a successful load.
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
                // Passes a snapshot array of the items, and only if the JavaScript grid reports it
                // was created, so a failed setup leaves the grid empty.
                JsGrid.SetDataSource(ViewModel.Data.DataItems.ToArray());
            }
        }
    }

    protected override void OnInitialized()
    {
        // Init runs before the subscription and before LoadDataFromStateAsync is called from
        // OnInitializedAsync.
        this.ViewModel.Init();

        this.ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        // A null error counts as success. Any other result leaves the flag false, so the grid is
        // never set up or filled for this instance.
        var error = await this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, this.ViewModel.LoadDataFromStateAsync);
        _loadDataInGrid = error == null;
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        this.AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            // Copy and Edit read one selected id, Add needs no selection, and Delete takes every
            // selected id. Command types not listed fall through and do nothing.
            switch (args.CommandType)
            {
                case GridCommandType.Copy:
                    var viewId = this.JsGrid!.GetSingleSelectedId();
                    // Copy and Edit open the same dialog and differ only in which view-model
                    // method builds the entity from the id.
                    var entityForCopy = ViewModel.GetItemAsCopy(viewId);
                    this.OpenEditingWindow(entityForCopy);
                    break;
                case GridCommandType.Edit:
                    var editId = this.JsGrid!.GetSingleSelectedId();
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
        // This is skipped while JsGrid is still null. If the load succeeded, the after-render
        // setup fills the grid instead.
        this.JsGrid?.SetDataSource(this.ViewModel.Data.DataItems.ToArray());

        // Requests a re-render once the grid's data has been replaced.
        this.StateHasChanged();

        return Task.CompletedTask;
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // Fields without metadata keep the column's existing width. For example, a field named
        // Name gets 200px and any other named field gets 100px.
        if (args.Field == null) { return; }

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

    #endregion

    #region ** Métodos Privados **

    private void OpenEditingWindow(PlanningConfiguration2 entity)
    {
        // Nothing opens if the dialog reference has not been captured yet.
        this.EditDialog?.Show(entity);
    }

    private async Task SetupGridAsync()
    {
        // The view model's entity type selects the table descriptor that defines the columns. Each
        // column created from a field then passes through the width callback.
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
        builder.AddAttribute(1, "class", "as-planning-configurations");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-planning-configurations__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-planning-confgurations__grid-header as-grid__header\"></div>\r\n        ");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-planning-configurations__grid-container as-grid__container");

        builder.OpenComponent<JsGridBase<PlanningConfigurationDataView>>(7);
        builder.AddAttribute(8, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        builder.AddAttribute(9, "CssClass", "as-planning_configurations__grid");
        builder.AddAttribute(10, "GridId", "planning-configurations");
        // JsGrid is assigned only after render, which is why grid setup waits for
        // OnAfterRenderAsync.
        builder.AddComponentReferenceCapture(11, gridReference => this.JsGrid = (JsGridBase<PlanningConfigurationDataView>)gridReference);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(12, "\r\n\r\n\r\n");

        builder.OpenComponent<Zenrinia.Spa.Views.Components.Planning.PlanningConfigurations.PlanningConfigurationEdit.PlanningConfigurationEditDialog>(13);
        // EditDialog is captured the same way, so OpenEditingWindow has to tolerate a null dialog.
        builder.AddComponentReferenceCapture(14, dialogReference => this.EditDialog = (Zenrinia.Spa.Views.Components.Planning.PlanningConfigurations.PlanningConfigurationEdit.PlanningConfigurationEditDialog)dialogReference);
        builder.CloseComponent();
    }

    #endregion

    public void Dispose()
    {
        // Detaches the handler first so DataChanged no longer reaches this component, then
        // disposes the grid if one was captured.
        this.ViewModel.DataChanged -= HandleViewModelDataChanged;
        this.JsGrid?.Dispose();
    }
}
