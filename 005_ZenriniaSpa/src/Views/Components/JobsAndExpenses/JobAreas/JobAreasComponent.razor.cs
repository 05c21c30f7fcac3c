/*
 * Lists job areas in a JavaScript-backed grid and routes grid commands to a view model and an edit
 * dialog. Initialization subscribes to the view model's DataChanged event and loads data from
 * shared state, then raises a flag. The next after-render sets up the grid columns and pushes the
 * data, since the grid reference exists only after rendering. Later data changes push fresh items
 * and re-render. Dispose detaches the handler and disposes the grid.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.ViewModels.JobsAndExpenses;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Views.Bases.Grid;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.JobAreas;

public sealed class JobAreasComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Set once the initial load finishes and consumed by the following OnAfterRenderAsync, when
    /// the grid reference has been captured.
    /// </summary>
    private bool _loadDataInGrid;
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            // Cleared before awaiting setup so renders that occur during the await do not run
            // setup a second time.
            _loadDataInGrid = false;

            await SetupGridAsync();

            // The initial push passes false as the second argument, while data-change updates use
            // the method's default.
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
        }
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        // Removed again in Dispose.
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await ViewModel.LoadDataFromStateAsync();

        _loadDataInGrid = true;
    }

    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());

        StateHasChanged();

        return Task.CompletedTask;
    }

    /// <summary>
    /// Runs inside RunAndCatch so a failure in any branch goes through the application's error
    /// handling. Add opens a new item, Edit and Copy use the single selected id, and Delete hands
    /// every selected id to the view model. Other command types do nothing.
    /// </summary>
    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    OpenEditingWindow(ViewModel.GetNewItemForEdit());
                    break;

                case GridCommandType.Edit:
                    long editedId = JsGrid.GetSingleSelectedId();
                    OpenEditingWindow(ViewModel.GetItemForEdit(editedId));
                    break;

                case GridCommandType.Copy:
                    long copiedId = JsGrid.GetSingleSelectedId();
                    OpenEditingWindow(ViewModel.GetItemAsCopy(copiedId));
                    break;

                case GridCommandType.Delete:
                    long[] selectedIds = JsGrid.GetSelectedIds();
                    ViewModel.DeleteItems(selectedIds);
                    break;

                default:
                    break;
            }
        });
    }
    /// <summary>
    /// Only the Id and Name columns get fixed widths, 70px and 200px. Columns without a field
    /// descriptor and all other fields keep the grid's defaults.
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field == null)
        {
            return;
        }

        FieldDescriptor field = args.Field;
        GridColumnDefinition column = args.Column;

        switch (field.Name)
        {
            case "Id":
                column.Width = "70px";
                break;

            case "Name": 
                column.Width = "200px";
                break;    
        }
    }
    private void OpenEditingWindow(JobArea2 entity)
    {
        // Nothing happens if the dialog reference has not been captured yet; no closed callback is
        // passed.
        EditDialog?.Show(entity);
    }
    private async Task SetupGridAsync()
    {
        ITableDescriptor tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor<JobArea2>();

        // Called only from OnAfterRenderAsync, after the grid component has rendered and its
        // reference has been captured.
        await JsGrid!.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated, null);
    }

    public void Dispose()
    {
        ViewModel.DataChanged -= HandleViewModelDataChanged;

        JsGrid?.Dispose();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-job-areas");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-job-areas__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-job-areas__grid-header as-grid__header\"></div>");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-job-areas__grid-container as-grid__container");

        builder.OpenComponent<JsGridBase<JobAreaDataView>>(7);
        builder.AddAttribute(8, "GridId", "job-areas");
        builder.AddAttribute(9, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        builder.AddComponentReferenceCapture(10, component => JsGrid = (JsGridBase<JobAreaDataView>)component);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Always rendered; it stays hidden until OpenEditingWindow calls Show.
        builder.OpenComponent<JobAreaEditDialog>(12);
        builder.AddComponentReferenceCapture(13, component => EditDialog = (JobAreaEditDialog)component);
        builder.CloseComponent();
    }

    [Inject] private ILogger<JobAreasComponent> Logger { get; set; }
    [Inject] private IAppCommonsService AppCommons { get; set; }
    [Inject] private JobAreasComponentViewModel ViewModel { get; set; }
    private JsGridBase<JobAreaDataView> JsGrid { get; set; }
    private JobAreaEditDialog EditDialog { get; set; }
}
