/*
 * Shows the qualifications grid and hosts the edit dialog. OnInitialized prepares the view model
 * and subscribes to its DataChanged event. OnInitializedAsync loads the data and raises a flag.
 * The next after-render pass, once the grid reference exists, sets up the columns and fills the
 * grid. Grid commands open the dialog with a new, selected or copied entity, or delete the
 * selected rows. Later data changes refresh the grid, and Dispose unsubscribes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.Companies.Qualifications;

public sealed class QualificationsComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Raised once data has loaded and consumed by the next after-render pass, so grid setup waits
    /// for both the data and the captured grid component.
    /// </summary>
    private bool _loadDataInGrid;
    [Inject] private IAppCommonsService AppCommons { get; set; }
    [Inject] private QualificationsComponentViewModel ViewModel { get; set; }
    private JsGridBase<QualificationDataView> JsGrid { get; set; }
    private QualificationEditDialog EditDialog { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            // Cleared before awaiting, so a render during setup does not start a second setup.
            _loadDataInGrid = false;
            await SetupGridAsync();

            // Load data into grid
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        }
    }

    protected override void OnInitialized()
    {
        // Load Data
        ViewModel.Init();

        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await ViewModel.LoadDataFromStateAsync();
        _loadDataInGrid = true;
    }

    /// <summary>
    /// Edit and Copy act on the single selected id, while Delete takes every selected id; command
    /// types not matched here are ignored.
    /// </summary>
    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        AppCommons.ApplicationStateFacade.RunAndCatch(
            () =>
            {
                switch (args.CommandType)
                {
                    case GridCommandType.Add:
                        OpenEditingWindow(ViewModel.GetNewItemForEdit());
                        break;

                    case GridCommandType.Edit:
                        {
                            var itemId = JsGrid.GetSingleSelectedId();
                            OpenEditingWindow(ViewModel.GetItemForEdit(itemId));
                        }
                        break;

                    case GridCommandType.Copy:
                        {
                            var itemId = JsGrid.GetSingleSelectedId();
                            OpenEditingWindow(ViewModel.GetItemAsCopy(itemId));
                        }
                        break;

                    case GridCommandType.Delete:
                        var ids = JsGrid.GetSelectedIds();
                        ViewModel.DeleteItems(ids);
                        break;
                }
            });
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // Columns without a field keep their width; otherwise Id gets 70px, Name 200px and every
        // other field 100px.
        if (args.Field == null) { return; }

        var field = args.Field;
        var col = args.Column;

        col.Width = field.Name switch
        {
            "Id" => "70px",
            "Name" => "200px",
            _ => "100px"
        };
    }

    /// <summary>
    /// EditDialog is null until its reference is captured. No callback is passed, so this component
    /// does not react to the dialog's result directly.
    /// </summary>
    private void OpenEditingWindow(Gallerio.Zenrinia.DomainModel.Companies.Qualification2 entity)
    {
        EditDialog?.Show(entity);
    }

    private async Task SetupGridAsync()
    {
        var entityType = ViewModel.EntityType;
        // Column layout comes from a static catalogue looked up by the view model's entity type,
        // and the width handler runs for each column created from a field.
        var tableDescriptor = Gallerio.Zenrinia.Metadata.TableDescriptorsStaticCatalogue.GetTableDescriptor(entityType);

        await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    /// <summary>
    /// Pushes the view model's current items to the grid and re-renders; the handler is
    /// synchronous, so it returns a completed task.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
        StateHasChanged();
        return Task.CompletedTask;
    }

    public void Dispose()
    {
        // Unsubscribing stops the injected view model from calling back into a disposed component.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-qualifications");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-qualifications__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-qualifications__grid-header as-grid__header\"></div>");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-qualifications__grid-container as-grid__container");
        builder.OpenComponent<JsGridBase<QualificationDataView>>(7);
        builder.AddAttribute(8, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        builder.AddAttribute(9, "CssClass", "as-qualifications__grid");
        builder.AddAttribute(10, "GridId", "qualifications");
        builder.AddComponentReferenceCapture(11, value => JsGrid = (JsGridBase<QualificationDataView>)value);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();

        // The dialog sits outside the grid markup and renders nothing until Show is called on the
        // captured reference.
        builder.OpenComponent<QualificationEditDialog>(13);
        builder.AddComponentReferenceCapture(14, value => EditDialog = (QualificationEditDialog)value);
        builder.CloseComponent();
    }
}
