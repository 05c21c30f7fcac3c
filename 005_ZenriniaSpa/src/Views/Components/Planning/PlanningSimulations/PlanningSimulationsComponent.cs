/*
 * Lists planning simulations in a JavaScript-backed grid and routes grid commands to the
 * shared-state view model and the edit dialog. Initialization loads data into the view model
 * inside the application's wait-and-catch wrapper and sets a flag. The next after-render pass sets
 * up the columns and pushes the data, because the grid reference exists only after rendering.
 * Later changes arrive through the view model's DataChanged event and replace the grid's data
 * source. A toolbar button confirms and then asks the RPC service to apply the single selected
 * simulation. Dispose unsubscribes from the view model and disposes the grid.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Planning;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Planning.PlanningSimulation;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.State;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningSimulations;

public sealed class PlanningSimulationsComponent : ComponentBase, IDisposable
{
    [Inject]
    private IAppCommonsService AppCommons { get; init; }

    [Inject]
    private PlanningSimulationsComponentViewModel ViewModel { get; init; }

    [Inject]
    private IPlanningSimulationRpc PlanningSimulationRpc { get; init; }

    /// <summary>
    /// Filled by reference capture during rendering and null before that, which is why the
    /// data-refresh paths use the null-conditional operator.
    /// </summary>
    private JsGridBase<PlanningSimulationDataView> JsGrid { get; set; }

    /// <summary>
    /// Rendered once next to the grid and kept hidden until OpenEditingWindow calls Show.
    /// </summary>
    private PlanningSimulationEditDialog EditDialog { get; set; }

    /// <summary>
    /// Carries the successful load from OnInitializedAsync to the next OnAfterRenderAsync, where
    /// the grid reference is available.
    /// </summary>
    private bool _loadDataInGrid;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-planning-simulations");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-planning-simulations__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-planning-simulations__grid-header as-grid__header\"></div>");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-planning-simulations__grid-container as-grid__container");
        builder.OpenComponent<JsGridBase<PlanningSimulationDataView>>(7);
        builder.AddAttribute(8, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        builder.AddAttribute(9, "CssClass", "as-planning_simulations__grid");
        builder.AddAttribute(10, "GridId", "planning-simulations");
        builder.AddAttribute(11, "CustomLeftToolBarActions", (RenderFragment)BuildToolBarActions);
        // Sequence numbers 12 to 15 belong to the toolbar fragment built in BuildToolBarActions,
        // so this capture continues at 16.
        builder.AddComponentReferenceCapture(16, value => JsGrid = (JsGridBase<PlanningSimulationDataView>)value);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<PlanningSimulationEditDialog>(18);
        builder.AddComponentReferenceCapture(19, value => EditDialog = (PlanningSimulationEditDialog)value);
        builder.CloseComponent();
    }

    private void BuildToolBarActions(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsButton>(12);
        builder.AddAttribute(13, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(HandleAssignmentButtonClicked)));
        builder.AddAttribute(14, "ChildContent",
            (RenderFragment)(content => content.AddContent(15, MainStrings.PlanningComponent_ApplySimulation)));
        builder.CloseComponent();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            // The flag is cleared before awaiting, so a render that completes during grid setup
            // does not run setup and loading a second time.
            _loadDataInGrid = false;

            await SetupGridAsync();

            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
        }
    }

    protected override void OnInitialized()
    {
        // Subscribing here, before OnInitializedAsync loads data, means load-time changes already
        // reach HandleViewModelDataChanged, where JsGrid may still be null.
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () => { await ViewModel.LoadDataFromStateAsync(); });

        // On a failed load the flag stays false, so the grid is never set up or filled.
        if (error != null)
        {
            return;
        }

        _loadDataInGrid = true;
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        AppCommons.ApplicationStateFacade.RunAndCatch(
            () =>
            {
                // Copy and Edit act on the single selected row, Add needs no selection, and Delete
                // takes every selected id. Other command types do nothing.
                switch (args.CommandType)
                {
                    case GridCommandType.Copy:
                        {
                            var id = JsGrid.GetSingleSelectedId();
                            OpenEditingWindow(ViewModel.GetItemAsCopy(id));
                            break;
                        }
                    case GridCommandType.Edit:
                        {
                            var id = JsGrid.GetSingleSelectedId();
                            OpenEditingWindow(ViewModel.GetItemForEdit(id));
                            break;
                        }
                    case GridCommandType.Add:
                        {
                            OpenEditingWindow(ViewModel.GetNewItemForEdit());
                            break;
                        }
                    case GridCommandType.Delete:
                        {
                            var ids = JsGrid.GetSelectedIds();
                            ViewModel.DeleteItems(ids);
                            break;
                        }
                }
            }
        );
    }

    private void HandleAssignmentButtonClicked()
    {
        var idsCount = JsGrid.GetSelectedIds().Length;
        // The selection count decides the path: 0 rows does nothing, 1 row asks for confirmation,
        // and 3 rows show only the "select one row" toast.
        if (idsCount == 0)
        {
            return;
        }

        if (idsCount == 1)
        {
            AppCommons.GlobalDialogsState.ShowConfirm(MainStrings.PlannedSimulationAssignSimulationsEditDialog_Message,
                () =>
                {
                    // The id is read again when the user confirms, using the selection at that
                    // moment.
                    var id = JsGrid.GetSingleSelectedId();
                    PlanningSimulationRpc.ApplyPlanningSimulationAsync(id);
                });

            return;
        }

        AppCommons.ApplicationStateFacade.ShowToastInfo(AppStrings.Commons_SelectOnlyOneRow);
    }

    private void OpenEditingWindow(PlanningSimulation2 entity)
    {
        // Before the first render EditDialog is null, and the call is then skipped.
        EditDialog?.Show(entity);
    }

    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        // Re-renders the Blazor side of the component after the grid's data source is replaced.
        StateHasChanged();

        return Task.CompletedTask;
    }

    private async Task SetupGridAsync()
    {
        // The columns come from the catalogue's descriptor for the view model's entity type;
        // HandleGridBaseColumnFromFieldCreated adjusts each column as it is created.
        var descriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);

        await JsGrid.SetupAsync(descriptor, HandleGridBaseColumnFromFieldCreated);
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        var field = args.Field;

        // Columns that are not built from a field keep whatever width the grid gave them.
        if (field == null)
        {
            return;
        }

        switch (field.Name)
        {
            // Name gets 200px; every other field-based column gets 100px.
            case nameof(PlanningSimulation2.Name):
                {
                    args.Column.Width = "200px";
                    break;
                }
            default:
                {
                    args.Column.Width = "100px";
                    break;
                }
        }
    }

    public void Dispose()
    {
        // Removing the handler stops the view model from calling back into this component once it
        // has been disposed.
        ViewModel.DataChanged -= HandleViewModelDataChanged;

        JsGrid?.Dispose();
    }
}
