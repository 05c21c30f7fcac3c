/*
 * Renders an authorized page with a resizable horizontal splitter: an employees tree showing only
 * categories on the left and an employees grid on the right. Selecting a tree node sets the grid's
 * category filter through a component reference captured at render time. On startup the injected
 * view model is initialized, the page re-renders whenever it raises DataChanged, and Dispose
 * detaches that handler.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;

namespace Zenrinia.Spa.Views.Components.Companies.Employees;

[Authorize]
public sealed class EmployeesComponent : ComponentBase, IDisposable {
    #region Dependencies

    [Inject]
    private ILogger<EmployeesComponent> Logger { get; set; } = default!;

    [Inject]
    private IAppCommonsService Commons { get; set; } = default!;

    [Inject]
    private EmployeesComponentViewModel ViewModel { get; set; } = default!;

    [Inject]
    private LoggedInUserStateService LoggedInUserState { get; set; } = default!;

    #endregion

    #region View

    private EmployeesGridComponent EmployeesGrid { get; set; } = default!;

    /// <summary>
    /// The tree's category context menu is enabled only for users holding the company configuration
    /// access authorization.
    /// </summary>
    private bool CanAccessCompany => LoggedInUserState.State.AuthorizationsCatalog.HasAuthorization(Gallerio.Zenrinia.Data.Application.AuthorizationsCatalog.CompanyConfiguration.Id, Gallerio.Zenrinia.Data.Application.AuthorizationsCatalog.CompanyConfiguration.HasAccess);

    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        // The numeric arguments are Blazor sequence numbers used to diff renders; keep them as
        // fixed literals, unique within this method, rather than computed values.
        builder.OpenComponent<TelerikSplitter>(0);
        builder.AddAttribute(1, "Orientation", SplitterOrientation.Horizontal);
        builder.AddAttribute(2, "Class", "overflow-auto");
        builder.AddAttribute(3, "SplitterPanes", (RenderFragment)(panes => {
            panes.OpenComponent<SplitterPane>(4);
            panes.AddAttribute(5, "Size", "350px");
            panes.AddAttribute(6, "Min", "10px");
            panes.AddAttribute(7, "Max", "50%");
            panes.AddAttribute(8, "Class", "d-flex");
            panes.AddAttribute(9, "Resizable", true);
            panes.AddAttribute(10, "ChildContent", (RenderFragment)(treePane => {
                treePane.OpenComponent<EmployeesTree>(11);
                treePane.AddAttribute(12, "SelectedItemsChanged", HandleEmployeeTreeSelectedItemsChanged);
                treePane.AddAttribute(13, "CategoryContextMenuEnabled", CanAccessCompany);
                treePane.AddAttribute(14, "ShowOnlyCategories", true);
                treePane.AddAttribute(15, "ShowCheckboxes", false);
                treePane.CloseComponent();
            }));
            panes.CloseComponent();
            panes.OpenComponent<SplitterPane>(17);
            panes.AddAttribute(18, "Class", "as-employees__grid-pane");
            panes.AddAttribute(19, "ChildContent", (RenderFragment)(gridPane => {
                gridPane.OpenComponent<EmployeesGridComponent>(20);
                // EmployeesGrid is assigned only once this capture runs during rendering, so the
                // tree selection handler depends on the grid having rendered.
                gridPane.AddComponentReferenceCapture(21, component => EmployeesGrid = (EmployeesGridComponent)component);
                gridPane.CloseComponent();
            }));
            panes.CloseComponent();
        }));
        builder.CloseComponent();
    }

    #endregion

    #region Component Lifecycle

    protected override void OnInitialized() {
        // Each subscription made here is paired with the removal in Dispose, so a disposed
        // component stops receiving DataChanged.
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    #endregion

    #region Handles

    private void HandleEmployeeTreeSelectedItemsChanged(IEnumerable<object> items) {
        long? idEmployeeCategory = null;
        // Only the first selected item counts, and only if it is a category node with a positive
        // IdSourceObject; anything else, including an empty selection, sets the grid filter to
        // null.
        if (items.Any() && items.First() is EmployeesTreeNodeItem item && item.IsCategory && item.IdSourceObject > 0) idEmployeeCategory = item.IdSourceObject;
        Logger.LogInformation("Selezionato ID Categoria dipendenti {ID}", idEmployeeCategory);
        EmployeesGrid.IdEmployeeCategoryFilter = idEmployeeCategory;
    }

    #endregion

    #region Handle Viewmodel data changed

    private Task HandleViewModelDataChanged() {
        // Re-renders on each DataChanged notification and returns a completed task, since nothing
        // is awaited.
        StateHasChanged();
        return Task.CompletedTask;
    }

    public void Dispose() {
        ViewModel.DataChanged -= HandleViewModelDataChanged;
    }

    #endregion
}
