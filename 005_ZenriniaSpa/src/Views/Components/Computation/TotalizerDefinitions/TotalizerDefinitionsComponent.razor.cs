/*
 * A Blazor component that shows totalizer definitions in a JavaScript-backed grid and opens an
 * edit dialog for add, edit and copy commands. Data comes from the injected view model. It is
 * loaded during initialization, pushed into the grid after the first render that follows the load,
 * and pushed again each time the view model raises DataChanged. The grid and the dialog are
 * reached through references captured while the render tree is built.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Metadata;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.Computation.TotalizerDefinitions;

public sealed class TotalizerDefinitionsComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Set once the data has loaded, so that the next after-render pass sets up and fills the grid
    /// exactly once.
    /// </summary>
    private bool _loadDataInGrid;

    [Inject]
    private ApplicationStateFacadeService ApplicationStateFacade { get; set; }

    [Inject]
    private TotalizerDefinitionsComponentViewModel ViewModel { get; set; }

    private JsGridBase<DataViews.Calculation.TotalizerDefinitionDataView> JsGrid { get; set; }
    private TotalizerDefinitionEditDialog EditDialog { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The grid reference exists only after a render, so setup waits for a render that
        // completes after the data has loaded.
        if (!_loadDataInGrid)
            return;

        // The flag is cleared before the await, so a render that finishes while setup is running
        // does not start a second setup.
        _loadDataInGrid = false;
        await SetupGridAsync();

        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        // The subscription is removed in Dispose.
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await ViewModel.LoadDataFromStateAsync();
        // Blazor renders once this task completes, and the OnAfterRenderAsync call that follows
        // sees the flag.
        _loadDataInGrid = true;
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // Columns not built from a field keep their own width. The Description field column gets
        // 200px and every other field column gets 100px.
        if (args.Field == null)
            return;

        var column = args.Column;

        if (args.Field.Name == "Description")
            column.Width = "200px";
        else
            column.Width = "100px";
    }

    /// <summary>
    /// Each command runs inside RunAndCatch. Edit and copy act on the single selected row, and
    /// delete acts on all selected rows. Add, edit and copy open the dialog with the entity the
    /// view model returns.
    /// </summary>
    private void HandleCommandButtonClicked(GridBaseCommandArgs args) =>
        ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    var entToAdd = ViewModel.GetNewItemForEdit();
                    OpenEditingWindow(entToAdd);
                    break;

                case GridCommandType.Edit:
                    var idToEdit = JsGrid.GetSingleSelectedId();
                    var entToEdit = ViewModel.GetItemForEdit(idToEdit);
                    OpenEditingWindow(entToEdit);
                    break;

                case GridCommandType.Copy:
                    var idToCopy = JsGrid.GetSingleSelectedId();
                    var entToCopy = ViewModel.GetItemAsCopy(idToCopy);
                    OpenEditingWindow(entToCopy);
                    break;

                case GridCommandType.Delete:
                    var ids = JsGrid.GetSelectedIds();
                    ViewModel.DeleteItems(ids);
                    break;
            }
        });
    /// <summary>
    /// Reloads the grid with the view model's current items and requests a re-render. It returns a
    /// Task to match the DataChanged handler signature.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
        StateHasChanged();

        return Task.CompletedTask;
    }


    /// <summary>
    /// Does nothing if the dialog reference has not been captured yet.
    /// </summary>
    private void OpenEditingWindow(TotalizerDefinition2 entity) => EditDialog?.Show(entity);

    private async Task SetupGridAsync()
    {
        await JsGrid.SetupAsync(TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType),
            HandleGridBaseColumnFromFieldCreated);
    }

    public void Dispose()
    {
        JsGrid?.Dispose();
        // Unsubscribing stops the view model from calling back into this component once it is
        // disposed.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
    }

    /// <summary>
    /// The sequence numbers are fixed constants, because Blazor's diffing relies on them staying
    /// the same between renders. The edit dialog sits outside the grid containers.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-totalizer-definitions");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-totalizer-definitions__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-totalizer-definitions__grid-header as-grid__header\"></div>");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-totalizer-definitions__grid-container as-grid__container");

        builder.OpenComponent<JsGridBase<DataViews.Calculation.TotalizerDefinitionDataView>>(7);
        builder.AddAttribute(8, "GridId", "totalizer-definitions");
        builder.AddAttribute(9, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        builder.AddComponentReferenceCapture(10,
            value => JsGrid = (JsGridBase<DataViews.Calculation.TotalizerDefinitionDataView>)value);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<TotalizerDefinitionEditDialog>(11);
        builder.AddComponentReferenceCapture(12, value => EditDialog = (TotalizerDefinitionEditDialog)value);
        builder.CloseComponent();
    }
}
