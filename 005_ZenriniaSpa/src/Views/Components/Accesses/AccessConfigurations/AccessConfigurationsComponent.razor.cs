/*
 * Lists access configurations in a JavaScript-backed grid and routes its commands to the view
 * model and an edit dialog. OnInitialized prepares the view model and subscribes to DataChanged;
 * OnInitializedAsync loads data and sets a flag, and the next OnAfterRenderAsync sees it, sets up
 * the columns from the table descriptor and pushes the rows. Later data changes come through
 * DataChanged, which pushes the rows again and re-renders. Dispose releases the grid and
 * unsubscribes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zenrinia.Spa.DataViews.Accesses;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessConfigurations;

public sealed class AccessConfigurationsComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Carries the "data is loaded" signal from OnInitializedAsync to the first after-render where
    /// the grid reference exists.
    /// </summary>
    private bool _loadDataInGrid;

    [Inject]
    private ApplicationStateFacadeService ApplicationStateFacade { get; set; }

    [Inject]
    private AccessConfigurationsComponentViewModel ViewModel { get; set; }

    private JsGridBase<AccessConfigurationDataView> JsGrid { get; set; }

    private AccessConfigurationEditDialog EditDialog { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            // Cleared before the awaits so another after-render during setup does not repeat it.
            _loadDataInGrid = false;

            // Inicialización de la grid
            await SetupGridAsync();

            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        }
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await ViewModel.LoadDataFromStateAsync();

        _loadDataInGrid = true;
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field is null)
        {
            return;
        }

        // Description columns get 200px and every other field column 100px; columns without a
        // field keep their width.
        args.Column.Width = args.Field.Name == "Description" ? "200px" : "100px";
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        // Copy and Edit act on the single selected row, Delete on every selected row, and Add
        // opens the dialog on a new item.
        ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Copy:
                    long idForCopy = JsGrid.GetSingleSelectedId();

                    var copiedModel = ViewModel.GetItemAsCopy(idForCopy);
                    OpenEditingWindow(copiedModel);
                    break;

                case GridCommandType.Edit:
                    long idForEdit = JsGrid.GetSingleSelectedId();

                    var editedModel = ViewModel.GetItemForEdit(idForEdit);
                    OpenEditingWindow(editedModel);
                    break;

                case GridCommandType.Add:
                    OpenEditingWindow(ViewModel.GetNewItemForEdit());
                    break;

                case GridCommandType.Delete:
                    long[] idsToDelete = JsGrid.GetSelectedIds();
                    ViewModel.DeleteItems(idsToDelete);
                    break;
            }
        });
    }

    private Task HandleViewModelDataChanged()
    {
        // Guarded because the grid reference may not be captured yet when the view model raises
        // DataChanged.
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());

        StateHasChanged();

        return Task.CompletedTask;
    }

    private void OpenEditingWindow(Gallerio.Zenrinia.DomainModel.Accesses.AccessConfiguration2 entity)
    {
        // No closing callback is passed, and nothing is shown if the dialog reference has not been
        // captured.
        EditDialog?.Show(entity);
    }

    private async Task SetupGridAsync()
    {
        await JsGrid.SetupAsync(Gallerio.Zenrinia.Metadata.TableDescriptorsStaticCatalogue.GetTableDescriptor<Gallerio.Zenrinia.DomainModel.Accesses.AccessConfiguration2>(), HandleGridBaseColumnFromFieldCreated);
    }

    public void Dispose()
    {
        JsGrid?.Dispose();

        // Unsubscribing keeps the view model from calling back into a disposed component.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-access-configurations");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-access-configurations__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-access-configurations__grid-header as-grid__header\"></div>");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-access-configurations__grid-container as-grid__container");

        builder.OpenComponent<JsGridBase<AccessConfigurationDataView>>(7);
        builder.AddAttribute(8, "GridId", "access-configurations");
        builder.AddAttribute(9, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        builder.AddComponentReferenceCapture(10, component => JsGrid = (JsGridBase<AccessConfigurationDataView>)component);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // The dialog sits outside the grid markup; only its reference is kept for
        // OpenEditingWindow.
        builder.OpenComponent<AccessConfigurationEditDialog>(11);
        builder.AddComponentReferenceCapture(12, component => EditDialog = (AccessConfigurationEditDialog)component);
        builder.CloseComponent();
    }
}
