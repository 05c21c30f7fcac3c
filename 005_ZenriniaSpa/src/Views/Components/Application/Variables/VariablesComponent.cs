/*
 * Lists variables in a JavaScript grid and edits them through a dialog, with the injected view
 * model holding the data. OnInitialized starts the view model and subscribes to its DataChanged
 * event. OnInitializedAsync loads the data from shared state and raises the flag. The next render
 * then configures the grid's columns and fills it. Grid command buttons call view-model operations
 * or open the dialog, each DataChanged event pushes the current items back into the grid, and
 * Dispose detaches the handler.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Metadata;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using Zenrinia.Spa.DataViews.Application;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.Application.Variables;

/// <summary>
/// Vista para gestionar las variables.
/// </summary>
public sealed class VariablesComponent : ComponentBase, IDisposable
{
    #region Fields
    /// <summary>
    /// Set by OnInitializedAsync once the data is loaded, so the grid setup in OnAfterRenderAsync
    /// runs on the next render; it is cleared before setup so each request loads the grid once.
    /// </summary>
    private bool _loadDataInGrid;
    #endregion

    #region Inject Properties

    [Inject]
    private ApplicationStateFacadeService ApplicationStateFacade { get; set; } = default!;

    [Inject]
    private VariablesComponentViewModel ViewModel { get; set; } = default!;
    #endregion

    #region References
    private JsGridBase<VariableDataView> JsGrid { get; set; } = default!;
    private VariableEditDialog EditDialog { get; set; } = default!;
    #endregion

    /// <summary>
    /// The sequence numbers 0–13 must stay fixed per position so render diffing matches frames
    /// across renders; the reference captures assign JsGrid and EditDialog only once this tree has
    /// been rendered.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-variables");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-variables__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-variables__grid-header as-grid__header\"></div>\r\n        ");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-variables__grid-container as-grid__container");
        builder.OpenComponent<JsGridBase<VariableDataView>>(7);
        builder.AddAttribute(8, "GridId", "variables");
        builder.AddAttribute(9, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        builder.AddComponentReferenceCapture(10, value => JsGrid = (JsGridBase<VariableDataView>)value);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(11, "\r\n\r\n");
        builder.OpenComponent<VariableEditDialog>(12);
        builder.AddComponentReferenceCapture(13, value => EditDialog = (VariableEditDialog)value);
        builder.CloseComponent();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The flag, not firstRender, triggers setup, because the data can finish loading after the
        // first render has already happened.
        if (_loadDataInGrid)
        {
            // Cleared before the await, so a render that occurs while setup is running does not
            // start a second setup.
            _loadDataInGrid = false;
            await SetupGridAsync();
            // Rows are set only after SetupAsync, so the columns exist before data arrives.
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        }
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        // Subscribed after Init; Dispose removes the same handler.
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await ViewModel.LoadDataFromStateAsync();
        _loadDataInGrid = true;
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // A column with no source field keeps its width.
        if (args.Field == null) return;

        GridColumnDefinition column = args.Column;

        // Example: the Name column gets 200px and returns early, so the default below does not
        // override it.
        if (args.Field.Name == nameof(VariableDataView.Name)) { column.Width = "200px"; return; }

        //En cualquier otro caso la columna tendrá un tamaño de 100px.
        column.Width = "100px";
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Copy:
                    // Copy and Edit both read the single selected id, but Copy asks for a copy of
                    // the item and Edit for the item itself; both open the same dialog.
                    long cloneVariableId = JsGrid.GetSingleSelectedId();
                    Variable2 cloneVariable = ViewModel.GetItemAsCopy(cloneVariableId);
                    OpenEditingWindow(cloneVariable);
                    break;
                case GridCommandType.Edit:
                    long editVariableId = JsGrid.GetSingleSelectedId();
                    Variable2 editVariable = ViewModel.GetItemForEdit(editVariableId);
                    OpenEditingWindow(editVariable);
                    break;

                case GridCommandType.Add:
                    Variable2 newVariable = ViewModel.GetNewItemForEdit();
                    OpenEditingWindow(newVariable);
                    break;

                case GridCommandType.Delete:
                    // Delete takes every selected id, so several rows can be removed in one
                    // command.
                    long[] idsToDelete = JsGrid.GetSelectedIds();
                    ViewModel.DeleteItems(idsToDelete);
                    break;

                default:
                    break;
            }
        });
    }
    private Task HandleViewModelDataChanged()
    {
        // If the event fires before the grid reference is captured, nothing is pushed here; the
        // after-render setup loads the data later.
        var grid = JsGrid;
        if (grid == null)
        {
            return Task.CompletedTask;
        }
        grid.SetDataSource(ViewModel.Data.DataItems.ToArray());
        // Re-renders the component after its data source has been replaced.
        StateHasChanged();
        return Task.CompletedTask;
    }
    private void OpenEditingWindow(Variable2 entity)
    {
        // Skipped while the dialog reference has not been captured yet.
        EditDialog?.Show(entity);
    }

    private async Task SetupGridAsync()
    {
        // The column layout comes from the descriptor for the view model's EntityType, and the
        // callback adjusts each column's width as it is created.
        ITableDescriptor tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
        await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    #region Dispose
    public void Dispose()
    {
        // The handler is removed so the view model stops calling into this component after
        // disposal.
        JsGrid?.Dispose();
        ViewModel.DataChanged -= HandleViewModelDataChanged;
    }
    #endregion
}
