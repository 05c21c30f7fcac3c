/*
 * Blazor component that builds the clocking-causal grid and its edit dialog by hand and routes
 * grid commands to the view model. Setup happens in order. OnInitialized initializes the view
 * model and subscribes to DataChanged. OnInitializedAsync loads the data and raises
 * _loadDataInGrid. The next OnAfterRenderAsync configures the grid from table metadata and pushes
 * the rows. Later data changes reach the grid through HandleViewModelDataChanged, and Dispose
 * unhooks the event before disposing the view model and the grid.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.Attendance.ClockingCausals;

public sealed class ClockingCausalsComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Raised after the async load and consumed once after rendering, because the grid reference
    /// exists only after a render.
    /// </summary>
    private bool _loadDataInGrid = false;
    [Inject] private IAppCommonsService AppCommons { get; set; }

    [Inject] private ClockingCausalsComponentViewModel ViewModel { get; set; }

    private JsGridBase<ClockingCausalDataView> JsGrid { get; set; }

    private ClockingCausalEditDialog EditDialog { get; set; }

    /// <summary>
    /// Nesting: an outer div holds a grid section, which holds the header markup and a container
    /// with the JsGrid. The edit dialog comes after all three divs close, so it is a sibling of the
    /// outer div.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-clocking-causals");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-clocking-causals__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-clocking-causals__grid-header as-grid__header\"></div>");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-clocking-causals__grid-container as-grid__container");

        builder.OpenComponent<JsGridBase<ClockingCausalDataView>>(7);
        builder.AddAttribute(8, "GridId", "clocking-causals");
        builder.AddAttribute(9, "CssClass", "as-clocking-causals__grid");
        builder.AddAttribute(10, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        // The other handlers use this captured reference; it stays null until the first render,
        // hence the null-conditional calls.
        builder.AddComponentReferenceCapture(11, value => JsGrid = (JsGridBase<ClockingCausalDataView>)value);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<ClockingCausalEditDialog>(13);
        builder.AddComponentReferenceCapture(14, value => EditDialog = (ClockingCausalEditDialog)value);
        builder.CloseComponent();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Only the render after the load does this work; clearing the flag first stops later
        // renders from setting the grid up again. SetupGridAsync must finish before rows are
        // pushed.
        if (_loadDataInGrid)
        {
            _loadDataInGrid = false;
            await SetupGridAsync();
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false); // No refrescar el render
        }
    }

    protected override void OnInitialized()
    {
        // Subscribing before the async load lets changes raised during InitAsync reach the
        // handler, whose null-conditional grid call tolerates a grid that has not rendered yet.
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await ViewModel.InitAsync();
        _loadDataInGrid = true;
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        // Edit and Copy act on one selected id. Delete sends all selected ids straight to the view
        // model without opening the dialog.
        AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    OpenEditingWindow(ViewModel.GetNewItemForEdit());
                    break;
                case GridCommandType.Edit:
                {
                    // La grilla está configurada para solo seleccionar 1 elemento
                    var selectedId = JsGrid.GetSingleSelectedId();
                    OpenEditingWindow(ViewModel.GetItemForEdit(selectedId));
                    break;
                }
                case GridCommandType.Delete:
                    var selectedIds = JsGrid.GetSelectedIds();
                    ViewModel.DeleteItems(selectedIds);
                    break;
                case GridCommandType.Copy:
                {
                    // La grilla está configurada para solo seleccionar 1 elemento
                    var selectedId = JsGrid.GetSingleSelectedId();
                    OpenEditingWindow(ViewModel.GetItemAsCopy(selectedId));
                    break;
                }
                default:
                    break;
            }
        });
    }

    /// <summary>
    /// Called for each column during grid setup. It sets Id to 70px and Code to 100px; other
    /// columns keep their default width, and columns without a field are skipped.
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field is null)
        {
            return;
        }

        FieldDescriptor field = args.Field;
        GridColumnDefinition column = args.Column;

        switch (field.Name)
        {
            // Id
            case nameof(ClockingCausalDataView.Id):
                column.Width = "70px";
                break;
            // code
            case nameof(ClockingCausalDataView.Code):
                column.Width = "100px";
                break;
        }
    }

    /// <summary>
    /// Replaces the grid rows using SetDataSource's default refresh, unlike the initial load, then
    /// asks Blazor to re-render.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        StateHasChanged();
        return Task.CompletedTask;
    }

    private void OpenEditingWindow(ClockingCausal2 entity)
    {
        EditDialog?.Show(entity);
    }

    /// <summary>
    /// The metadata is looked up by the view model's entity type. JsGrid is dereferenced without a
    /// null check, so this relies on running after the first render.
    /// </summary>
    private async Task SetupGridAsync()
    {
        ITableDescriptor metaData = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
        await JsGrid.SetupAsync(metaData, HandleGridBaseColumnFromFieldCreated);
    }

    /// <summary>
    /// The handler is removed before the view model is disposed, so no late DataChanged reaches
    /// this component.
    /// </summary>
    public void Dispose()
    {
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        ViewModel.Dispose();
        JsGrid?.Dispose();
    }
}
