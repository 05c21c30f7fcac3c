/*
 * Shows payment batches in a JavaScript-backed grid and routes its command buttons to the view
 * model or to an edit dialog. The view model loads its data during initialization, and a flag then
 * postpones grid setup to the next render, when the grid reference has been captured. Data changes
 * raised by the view model push a fresh array into the grid and trigger a rerender. Dispose
 * removes the subscription and disposes the grid.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.ViewModels.HR;
using Zenrinia.Spa.Views.Components.HR.PaymentBatches.Editing;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Metadata;

namespace Zenrinia.Spa.Views.Components.HR.PaymentBatches;

public sealed class PaymentBatchesComponent : ComponentBase, IDisposable
{
    [Inject]
    private IAppCommonsService AppCommons { get; set; } = default!;
    
    [Inject]
    private PaymentBatchesComponentViewModel ViewModel { get; set; } = default!;

    private JsGridBase<PaymentBatchDataView> JsGrid { get; set; } = null!;
    private PaymentBatchEditDialog EditDialog { get; set; } = null!;

    /// <summary>
    /// Set once data is loaded; it is consumed in OnAfterRenderAsync because JsGrid only exists
    /// after the render that captures its reference.
    /// </summary>
    private bool _loadDataInGrid;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            // Cleared before the await so a render that happens during grid setup does not run
            // setup a second time.
            _loadDataInGrid = false;

            await SetupGridAsync();
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        }
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        // Paired with the unsubscription in Dispose; without it, the view model would keep calling
        // into a disposed component.
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await ViewModel.LoadDataFromStateAsync();
        _loadDataInGrid = true;
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                // Command types with no case are ignored.
                default:
                    return;
                
                case GridCommandType.Edit:
                    {
                        var idSelectedEntity = JsGrid!.GetSingleSelectedId();
                        OpenEditingWindow(idSelectedEntity, forCopy: false);
                        return;
                    }

                case GridCommandType.Copy:
                    {
                        var idSelectedEntity = JsGrid!.GetSingleSelectedId();
                        OpenEditingWindow(idSelectedEntity, forCopy: true);
                        return;
                    }

                // Adding does not open the dialog; it only shows an informational toast.
                case GridCommandType.Add:
                    AppCommons.ApplicationStateFacade.ShowToastInfo(
                        MainStrings.PaymentBatchesComponent_MessageForAddNew);
                    return;

                case GridCommandType.Delete:
                    // Delete acts on every selected row, while Edit and Copy use a single selected
                    // id.
                    var idEntitiesSelected = JsGrid!.GetSelectedIds();
                    ViewModel.DeleteItems(idEntitiesSelected);
                    return;
            }
        });
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field is null)
        {
            return;
        }

        var field = args.Field!;
        var column = args.Column;

        // Only the Id and Description columns get fixed widths; all other columns keep the grid's
        // default.
        switch (field.Name)
        {
            case nameof(PaymentBatch.Id):
                column.Width = "70px";
                break;
            case nameof(PaymentBatch.Description):
                column.Width = "200px";
                break;
        }
    }

    private Task HandleViewModelDataChanged()
    {
        // A new array snapshot is passed, so the grid does not hold the view model's live
        // collection.
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());

        // Needed so the component rerenders after a data change that happened outside its own
        // event handling.
        StateHasChanged();

        return Task.CompletedTask;
    }

    private void OpenEditingWindow(long idEntity, bool forCopy)
    {
        EditDialog.Show(idEntity, forCopy: forCopy);
    }

    private async Task SetupGridAsync()
    {
        // The table descriptor for the view model's entity type defines the grid columns, and the
        // callback adjusts each column as it is created.
        var table = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);

        await JsGrid!.SetupAsync(
            table,
            HandleGridBaseColumnFromFieldCreated);
    }

    public void Dispose()
    {
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are literals so Blazor can match render-tree frames between renders.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-payment-batches");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-payment-batches__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-payment-batches__grid-header as-grid__header\"></div>");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-payment-batches__grid-container as-grid__container");

        builder.OpenComponent<JsGridBase<PaymentBatchDataView>>(7);
        builder.AddAttribute(8, "CommandButtonClicked", HandleCommandButtonClicked);
        builder.AddAttribute(9, "GridId", "payment-batches");
        builder.AddComponentReferenceCapture(10, value => JsGrid = (JsGridBase<PaymentBatchDataView>)value);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // The dialog is rendered as a sibling of the grid markup, not inside it, and is captured
        // so OpenEditingWindow can call Show on it.
        builder.OpenComponent<PaymentBatchEditDialog>(12);
        builder.AddComponentReferenceCapture(13, value => EditDialog = (PaymentBatchEditDialog)value);
        builder.CloseComponent();
    }
}
