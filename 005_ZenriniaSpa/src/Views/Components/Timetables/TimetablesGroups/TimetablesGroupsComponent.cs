/*
 * Blazor component that shows timetables groups in a JS grid and opens an edit dialog from the
 * grid's commands. OnInitialized starts the view model and subscribes to its DataChanged event.
 * OnInitializedAsync then loads data under a loading-state wrapper and raises a flag. The next
 * render consumes that flag to set up the grid columns and push the first data set. Later view
 * model changes refresh the grid through HandleViewModelDataChanged, and Dispose removes that
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Metadata;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.DataViews.Timetables;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.State;

namespace Zenrinia.Spa.Views.Components.Timetables.TimetablesGroups;

public sealed class TimetablesGroupsComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Set once async loading finishes and cleared on first use, so grid setup and the initial data
    /// push run exactly once. They run after a render, when the JsGrid reference has been captured.
    /// </summary>
    private bool _loadDataInGrid;

    [Inject] private IAppCommonsService AppCommons { get; set; }

    [Inject] private TimetablesGroupsComponentViewModel ViewModel { get; set; }

    private JsGridBase<TimetablesGroupDataView> JsGrid { get; set; }

    private TimetablesGroupEditDialog EditDialog { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            _loadDataInGrid = false;
            await SetupGridAsync();
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
        }
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        // Loading runs under the LoadingData operation type of the application state facade, and
        // the flag is raised only after ViewModel.InitAsync completes.
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            await ViewModel.InitAsync();
            _loadDataInGrid = true;
        });
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        // Copy and Edit act on the single selected row, while Delete takes every selected id.
        AppCommons.ApplicationStateFacade.RunAndCatch(async () =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Copy:
                    var idForCopy = JsGrid.GetSingleSelectedId();
                    var timetablesGroupCopy = ViewModel.GetItemAsCopy(idForCopy);
                    var groupItemsCopy = await ViewModel.GetTimetablesGroupItemsAsync(idForCopy);
                    // Item Ids and their group link are reset to 0 so that the copied items belong
                    // to no stored group and count as new, following the same Id-0 convention as
                    // IsNewEntity.
                    foreach (var item in groupItemsCopy)
                    {
                        item.Id = 0;
                        item.IdTimetablesGroup = 0;
                    }

                    OpenEditingWindow(timetablesGroupCopy, groupItemsCopy);
                    break;

                case GridCommandType.Edit:
                    var idForEdit = JsGrid.GetSingleSelectedId();
                    var timetablesGroupForEdit = ViewModel.GetItemForEdit(idForEdit);
                    // Items are fetched again over RPC each time a group is edited, rather than
                    // taken from the grid data.
                    var groupItems = await ViewModel.GetTimetablesGroupItemsAsync(idForEdit);
                    OpenEditingWindow(timetablesGroupForEdit, groupItems);
                    break;

                case GridCommandType.Add:
                    var newEntity = ViewModel.GetNewItemForEdit();
                    // A new group starts with an empty item list.
                    OpenEditingWindow(newEntity, Enumerable.Empty<TimetablesGroupItem2>());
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
        if (args.Field == null)
        {
            return;
        }

        FieldDescriptor field = args.Field;
        GridColumnDefinition column = args.Column;

        // Only the "id" column gets a fixed width of 70px, and every other column keeps the grid's
        // default.
        if (field.Name == "id")
        {
            column.Width = "70px";
        }
    }

    /// <summary>
    /// Called through ViewModel.DataChanged. It passes true to SetDataSource, where the first load
    /// passes false. StateHasChanged then re-renders the component.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
        StateHasChanged();
        return Task.CompletedTask;
    }

    private void OpenEditingWindow(TimetablesGroup2 entity, IEnumerable<TimetablesGroupItem2> groupItems)
    {
        // If the dialog reference has not been captured yet, nothing opens.
        EditDialog?.Show(entity, groupItems, null);
    }

    private async Task SetupGridAsync()
    {
        // The column layout comes from the static descriptor catalogue, looked up by the view
        // model's entity type, and each created column is passed to
        // HandleGridBaseColumnFromFieldCreated.
        ITableDescriptor tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
        await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    public void Dispose()
    {
        // Unsubscribing stops the view model from calling into this component after disposal.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }

    /// <summary>
    /// The markup is an outer div holding a grid section (empty header and a container with the
    /// grid), followed by the edit dialog. The reference captures fill JsGrid and EditDialog, which
    /// the handlers above depend on.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-timetables-groups");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-timetables-groups__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-timetables-groups__grid-header as-grid__header\"></div>\r\n        ");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-timetables-groups__grid-container as-grid__container");

        builder.OpenComponent<JsGridBase<TimetablesGroupDataView>>(7);
        builder.AddAttribute(8, "GridId", "timetables-groups");
        builder.AddAttribute(9, "CssClass", "as-timetables-groups__grid");
        builder.AddAttribute(10, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        builder.AddComponentReferenceCapture(11, reference => JsGrid = (JsGridBase<TimetablesGroupDataView>)reference);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(12, "\r\n\r\n");

        builder.OpenComponent<TimetablesGroupEditDialog>(13);
        builder.AddComponentReferenceCapture(14, reference => EditDialog = (TimetablesGroupEditDialog)reference);
        builder.CloseComponent();
    }
}
