/*
 * A Blazor component that shows a company's employee categories and employees as a Telerik tree
 * view with checkboxes, single selection, a text filter, a tag filter, a dismissed-employees
 * toggle and a context menu for categories. Node records come from the shared tree-nodes state,
 * either as the full tree or as the tree for one responsible employee. They are turned into flat
 * EmployeesTreeNodeItem objects linked by ParentId and stored in AllNodes, and the active filters
 * then narrow AllNodes into VisibleNodes, which is what the tree view binds to. Three timers defer
 * work: one debounces the text filter, one expands every parent node, and one expands the parents
 * of newly added categories. Re-rendering is gated by a helper that compares a key built from
 * parameters and node lists, and callers read results through the public Get methods.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.Data.Companies;
using Gallerio.Zenrinia.DomainModel.Companies;
using Telerik.Blazor.Components;
using Telerik.Blazor.Components.TreeView;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Helpers.UI;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsenceProofsCreation;
using Zenrinia.Spa.Views.Components.Companies.EmployeeCategories;
using Zenrinia.Spa.Views.Components.Companies.EmployeesTags;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Companies;

/// <summary>
/// Implements IDisposable so that Dispose can detach and dispose the text-filter timer and
/// unsubscribe from the tree-nodes shared state.
/// </summary>
public sealed class EmployeesTree : ComponentBase, IDisposable
{
    /// <summary>
    /// Commands the category context menu can issue. Each menu item stores the enum cast to int in
    /// CommandType, and HandleContextMenuClicked casts it back to decide what to do.
    /// </summary>
    private enum ContextMenuType
    {
        NewBranch,
        EditBranch,
        DeleteBranch,
        AssignAbsenceProofToBranch
    }

    #region Constants

    /// <summary>
    /// Id given to the synthetic company node that CreateTreeNodes inserts when ShowCompanyNode is
    /// set. IsCompanyNodeSelected looks for a checked category carrying this Id.
    /// </summary>
    public const long CompanyNodeId = -1;

    #endregion

    #region Fields

    /// <summary>
    /// The source record of the tree root, which is the single node with no parent node, no parent
    /// category and Id 0. It is cleared at the start of each load and reassigned there. It is used
    /// to block editing and deleting the root and to keep the root out of the alphabetical insert
    /// position search.
    /// </summary>
    private EmployeesTreeNodeData _rootNodeData = null!;

    private readonly ShouldRenderHelper _shouldRenderHelper = new();

    /// <summary>
    /// Holds category ids (IdSourceObject, not node ids) that were expanded before a reload. Ids
    /// are kept instead of item references because a reload rebuilds every node item as a new
    /// object, so old references would no longer match anything in AllNodes.
    /// </summary>
    private readonly List<long> _savedExpandedIdEmployeeCategories = new();

    /// <summary>
    /// Node that was last right-clicked. HandleContextMenuClicked reads it to know which category
    /// the chosen command applies to.
    /// </summary>
    private EmployeesTreeNodeItem? _nodeForContextMenu;

    /// <summary>
    /// Parent nodes waiting to be expanded after a category is added. The expand-nodes timer
    /// consumes the list and then sets it back to null.
    /// </summary>
    private IEnumerable<EmployeesTreeNodeItem>? _nodesToExpand;

    private IEnumerable<object> _selectedItems = Enumerable.Empty<object>();
    private IEnumerable<object> _checkedItems = Enumerable.Empty<object>();

    /// <summary>
    /// Repeating 500 ms timer that debounces the text filter. HandleNodesFilterInput restarts it on
    /// each input, and when it elapses the visible nodes are recomputed.
    /// </summary>
    private readonly TimerHelper _timerHelper;
    /// <summary>
    /// One-shot 500 ms timer that appends _nodesToExpand to ExpandedItems after a category node is
    /// added.
    /// </summary>
    private readonly TimerHelper _expandNodesTimerHelper;
    /// <summary>
    /// One-shot 500 ms timer that expands every node having children, started after each load and
    /// on the first visibility update.
    /// </summary>
    private readonly TimerHelper _expandAllTimerHelper;

    /// <summary>
    /// Text filter. UpdateVisibleNodesAsync applies it only when it is not blank and has at least
    /// three characters, so "ab" hides nothing while "abc" does.
    /// </summary>
    private string? _nodesFilter;
    private long? _filterPerIdEmployeeResponsible;

    private ContextMenuItemModel ContextMenuItem_NewBranch = null!;
    private ContextMenuItemModel ContextMenuItem_EditBranch = null!;
    private ContextMenuItemModel ContextMenuItem_DeleteBranch = null!;
    private ContextMenuItemModel ContextMenuItem_AssignAbsenceProofToBranch = null!;

    /// <summary>
    /// True until the first UpdateVisibleNodesAsync call, which clears it and starts the expand-all
    /// timer.
    /// </summary>
    private bool _firstLoad = true;
    private EmployeesTreeViewMode _treeViewModeForResponsible;
    private IEnumerable<string> _tagsFilter = Enumerable.Empty<string>();

    #endregion

    #region Constructors

    public EmployeesTree()
    {
        // All three timers are created stopped and only run once StartOrReset is called.
        _expandAllTimerHelper = new TimerHelper(TimeSpan.FromMilliseconds(500), repeat: false, startTimerImmediately: false);
        _expandAllTimerHelper.Elapsed += HandleExpandAllTimerHelperElapsed;

        _expandNodesTimerHelper = new TimerHelper(TimeSpan.FromMilliseconds(500), repeat: false, startTimerImmediately: false);
        _expandNodesTimerHelper.Elapsed += HandleExpandNodesTimerHelperElapsed;

        _timerHelper = new TimerHelper(TimeSpan.FromMilliseconds(500), repeat: true, startTimerImmediately: false);
        _timerHelper.Elapsed += HandleTimerHelperElapsed;

        // Registers the callback that supplies the values compared by ShouldRender.
        _shouldRenderHelper.OnComputeParametersKey += HandleShouldRenderOnComputeParametersKey;
    }

    #endregion

    #region Inject

    [Inject]
    private ILogger<EmployeesTree> Logger { get; set; } = null!;

    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject]
    private EmployeesTreeNodesSharedStateService EmployeesTreeNodesState { get; set; } = null!;

    [Inject]
    private EmployeeCategoriesSharedStateService EmployeeCategoriesState { get; set; } = null!;

    [Inject]
    private EmployeesSharedStateService EmployeesState { get; set; } = null!;

    #endregion

    #region Parameters

    [Parameter]
    public bool ShowCompanyNode { get; set; }

    [Parameter]
    public bool ShowCheckboxes { get; set; } = true;

    /// <summary>
    /// Changing the responsible filter clears the text filter and empties selection and checks,
    /// which also raises both change callbacks. The tree is reloaded only once the component is
    /// initialized, because before that OnInitializedAsync performs the first load. The reload is
    /// started without being awaited.
    /// </summary>
    [Parameter]
    public long? FilterPerIdEmployeeResponsible
    {
        get => _filterPerIdEmployeeResponsible;
        set
        {
            if (_filterPerIdEmployeeResponsible != value)
            {
                _filterPerIdEmployeeResponsible = value;
                _nodesFilter = null;
                SelectedItems = Enumerable.Empty<object>();
                CheckedItems = Enumerable.Empty<object>();
                if (Initialized)
                {
                    LoadTreeNodesAsync();
                }
            }
        }
    }

    /// <summary>
    /// Works like FilterPerIdEmployeeResponsible but leaves selection and checks untouched. It
    /// reloads only when the value actually changes and the component is initialized.
    /// </summary>
    [Parameter]
    public EmployeesTreeViewMode TreeViewModeForResponsible
    {
        get => _treeViewModeForResponsible;
        set
        {
            if (_treeViewModeForResponsible != value)
            {
                _treeViewModeForResponsible = value;
                _nodesFilter = null;
                if (Initialized)
                {
                    LoadTreeNodesAsync();
                }
            }
        }
    }

    /// <summary>
    /// Invoked per node with its category flag and source id. Returning true hides the node from
    /// VisibleNodes and also drops it from the ids returned by GetCheckedEmployeesIds and
    /// GetAllEmployeesIds.
    /// </summary>
    [Parameter]
    public Func<CustomNodeFilterArgs, bool>? CustomNodeFilterCallback { get; set; }

    [Parameter]
    public bool ShowOnlyCategories { get; set; }

    #endregion

    #region Public properties

    /// <summary>
    /// Filled in by the component reference capture in BuildRenderTree. It stays null until the
    /// first render has run.
    /// </summary>
    public AbsenceProofsCreationDialog? AbsenceProofsCreationDialog { get; set; } = null!;
    public IEnumerable<object> ExpandedItems { get; set; } = Enumerable.Empty<object>();

    /// <summary>
    /// Every assignment, including one with the same value, invokes SelectedItemsChanged when a
    /// handler is set. The tree view's two-way binding assigns here.
    /// </summary>
    public IEnumerable<object> SelectedItems
    {
        get => _selectedItems;
        set
        {
            _selectedItems = value;
            SelectedItemsChanged?.Invoke(_selectedItems);
        }
    }

    /// <summary>
    /// Every assignment invokes CheckedItemsChanged when a handler is set. This includes
    /// assignments from UpdateVisibleNodesAsync when it unchecks hidden dismissed employees.
    /// </summary>
    public IEnumerable<object> CheckedItems
    {
        get => _checkedItems;
        set
        {
            _checkedItems = value;
            CheckedItemsChanged?.Invoke(_checkedItems);
        }
    }

    [Parameter]
    public Action InitComplete { get; set; } = null!;

    [Parameter]
    public Action<IEnumerable<object>> SelectedItemsChanged { get; set; } = null!;

    [Parameter]
    public Action<IEnumerable<object>> CheckedItemsChanged { get; set; } = null!;

    [Parameter]
    public bool CategoryContextMenuEnabled { get; set; }

    public List<EmployeesTreeNodeItem> VisibleNodes { get; set; } = new();

    public readonly List<EmployeesTreeNodeItem> AllNodes = new();

    /// <summary>
    /// Set once the first load and menu setup finish. The filter parameter setters and
    /// OnInitializedAsync use it to avoid loading before, or again after, initialization.
    /// </summary>
    public bool Initialized { get; set; }

    #endregion

    #region Private properties

    /// <summary>
    /// Maps ShowCheckboxes to the tree view mode, giving multiple checkboxes when true and none
    /// when false.
    /// </summary>
    private TreeViewCheckBoxMode CheckBoxMode => ShowCheckboxes
        ? TreeViewCheckBoxMode.Multiple
        : TreeViewCheckBoxMode.None;

    private bool ShowInactiveNodes { get; set; }

    private IEnumerable<ContextMenuItemModel> MenuItems { get; set; } = Enumerable.Empty<ContextMenuItemModel>();

    private TelerikContextMenu<ContextMenuItemModel> ContextMenu { get; set; } = null!;
    private EmployeeCategoryEditDialog EmployeeCategoryEditDialog { get; set; } = null!;

    #endregion

    #region Event handlers

    /// <summary>
    /// Subscribes so that any change in the shared tree-nodes state rebuilds this tree. The
    /// subscription is removed in Dispose.
    /// </summary>
    protected override void OnInitialized()
    {
        EmployeesTreeNodesState.Subscribe(HandleEmployeesTreeNodesStateChanged);
    }

    protected override async Task OnInitializedAsync()
    {
        // When initialization has already happened, only a re-render is requested and no data is
        // loaded again.
        if (Initialized)
        {
            StateHasChanged();
            return;
        }

        await LoadTreeNodesAsync();
        SetupContextMenuItems();

        Initialized = true;
        InitComplete?.Invoke();
        StateHasChanged();
    }

    protected override bool ShouldRender() => _shouldRenderHelper.ShouldRender();

    /// <summary>
    /// The order matters here. Expanded categories are saved as ids before the load replaces every
    /// node object, and the ids are then mapped onto the new objects. Reset forces ShouldRender to
    /// return true even if the parameters key comes out the same.
    /// </summary>
    private async Task HandleEmployeesTreeNodesStateChanged(StateChangedEventArgs args)
    {
        SaveExpandedItems();
        await LoadTreeNodesAsync();
        RestoreExpandedItems();

        _shouldRenderHelper.Reset();
        StateHasChanged();
    }

    /// <summary>
    /// Stores the selected tags and recomputes visibility without awaiting the call. An empty
    /// selection disables the tag filter.
    /// </summary>
    private void HandleOnTagsSelectionChanged(IEnumerable<string> tags)
    {
        _tagsFilter = tags;
        UpdateVisibleNodesAsync();
    }

    /// <summary>
    /// Builds the key ShouldRender compares, reducing lists to comma-joined ids. For example,
    /// VisibleNodes with ids 4, 7 and 9 contribute "4,7,9", so any change in membership or order
    /// triggers a render. The casts require checked and expanded items to be EmployeesTreeNodeItem.
    /// </summary>
    private void HandleShouldRenderOnComputeParametersKey(Dictionary<string, object?> values)
    {
        values.Add(nameof(ShowCompanyNode), ShowCompanyNode);
        values.Add(nameof(FilterPerIdEmployeeResponsible), FilterPerIdEmployeeResponsible ?? 0);
        values.Add(nameof(TreeViewModeForResponsible), TreeViewModeForResponsible.ToString());
        values.Add(nameof(ShowOnlyCategories), ShowOnlyCategories);
        values.Add(nameof(ShowCheckboxes), ShowCheckboxes);
        values.Add(nameof(SelectedItems), string.Join(',', _selectedItems));
        values.Add(nameof(CategoryContextMenuEnabled), CategoryContextMenuEnabled);
        values.Add(nameof(Initialized), Initialized);
        values.Add(nameof(CheckedItems), string.Join(',', CheckedItems.Select(o => ((EmployeesTreeNodeItem)o).Id)));
        values.Add(nameof(ExpandedItems), string.Join(',', ExpandedItems.Select(o => ((EmployeesTreeNodeItem)o).Id)));
        values.Add(nameof(AllNodes), string.Join(',', AllNodes.Select(o => o.Id)));
        values.Add(nameof(VisibleNodes), string.Join(',', VisibleNodes.Select(o => o.Id)));
        values.Add(nameof(CheckBoxMode), CheckBoxMode);
        values.Add(nameof(ShowInactiveNodes), ShowInactiveNodes);
    }

    /// <summary>
    /// Keeps ExpandedItems in step with what the user expands or collapses, so SaveExpandedItems
    /// sees the current state.
    /// </summary>
    private void HandleExpandedItemsChanged(IEnumerable<object> items) => ExpandedItems = items;

    /// <summary>
    /// Rendering is suppressed unless a category menu is actually shown. The menu opens only when
    /// CategoryContextMenuEnabled is set and the clicked node is a category. It opens at the mouse
    /// coordinates when the event came from a mouse, and at 0,0 otherwise.
    /// </summary>
    private void HandleTreeItemContextMenu(TreeViewItemContextMenuEventArgs args)
    {
        args.ShouldRender = false;

        if (!CategoryContextMenuEnabled)
        {
            return;
        }

        _nodeForContextMenu = (EmployeesTreeNodeItem)args.Item;
        if (!_nodeForContextMenu.IsCategory)
        {
            return;
        }

        args.ShouldRender = true;
        double xPosition = 0;
        double yPosition = 0;

        if (args.EventArgs is MouseEventArgs mouseEventArgs)
        {
            xPosition = mouseEventArgs.ClientX;
            yPosition = mouseEventArgs.ClientY;
        }

        ShowContextMenu(_nodeForContextMenu, xPosition, yPosition);
    }

    /// <summary>
    /// Dispatches on the stored command. NewBranch passes the clicked category as the parent of a
    /// new one, and EditBranch passes it as the category to edit.
    /// </summary>
    private void HandleContextMenuClicked(ContextMenuItemModel item)
    {
        if (_nodeForContextMenu == null || !_nodeForContextMenu.IsCategory)
        {
            return;
        }

        var idEmployeeCategory = _nodeForContextMenu.IdSourceObject;
        switch ((ContextMenuType)item.CommandType)
        {
            case ContextMenuType.AssignAbsenceProofToBranch:
                AssignAbsenceProofToEmployeeCategory(idEmployeeCategory);
                break;
            case ContextMenuType.DeleteBranch:
                DeleteBranch(idEmployeeCategory);
                break;
            case ContextMenuType.EditBranch:
                OpenEmployeeCategoryEditingWindow(idEmployeeCategory);
                break;
            case ContextMenuType.NewBranch:
                OpenEmployeeCategoryEditingWindow(idParentCategory: idEmployeeCategory);
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// The dismissed checkbox toggles whether dismissed employees stay in VisibleNodes and in
    /// GetAllEmployeesIds.
    /// </summary>
    private void HandleShowDismissedCheckChanged(AsCheckBox sender, bool value)
    {
        ShowInactiveNodes = value;
        UpdateVisibleNodesAsync();
    }

    private void HandleTimerHelperElapsed() => UpdateVisibleNodesAsync();

    /// <summary>
    /// Only stores the text and restarts the debounce timer. Typing "anna" quickly therefore leads
    /// to a single recompute 500 ms after the last keystroke.
    /// </summary>
    private void HandleNodesFilterInput(string value)
    {
        _nodesFilter = value;
        _timerHelper.StartOrReset();
    }

    /// <summary>
    /// Replaces the expansion with every node that has children, using HasChildren as computed from
    /// the source data.
    /// </summary>
    private void HandleExpandAllTimerHelperElapsed()
    {
        ExpandedItems = AllNodes.Where(o => o.HasChildren).ToArray();
        StateHasChanged();
    }

    /// <summary>
    /// Adds the queued nodes to the current expansion instead of replacing it, so nodes the user
    /// expanded stay open.
    /// </summary>
    private void HandleExpandNodesTimerHelperElapsed()
    {
        if (_nodesToExpand == null)
        {
            return;
        }

        var expandedItems = ExpandedItems.ToList();
        foreach (var item in _nodesToExpand)
        {
            expandedItems.Add(item);
        }

        ExpandedItems = expandedItems.ToArray();
        _nodesToExpand = null;

        StateHasChanged();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Records the source ids of expanded category nodes. Expanded employee nodes are not recorded.
    /// </summary>
    private void SaveExpandedItems()
    {
        _savedExpandedIdEmployeeCategories.Clear();
        _savedExpandedIdEmployeeCategories
            .AddRange(ExpandedItems
                .Cast<EmployeesTreeNodeItem>()
                .Where(o => o.IsCategory)
                .Select(o => o.IdSourceObject));
    }

    /// <summary>
    /// Expands the new category nodes whose source id was saved. Ids that vanished from the
    /// reloaded data are simply not matched.
    /// </summary>
    private void RestoreExpandedItems()
    {
        ExpandedItems = AllNodes.Where(o => o.IsCategory && _savedExpandedIdEmployeeCategories.Contains(o.IdSourceObject)).ToArray();
    }

    /// <summary>
    /// Single throws when no category node has this id. The deletion runs inside the confirmation
    /// callback: first the entity is deleted, then the node is removed from the shared state, and
    /// then it is removed locally. Any exception in those steps is logged and shown as a toast
    /// error.
    /// </summary>
    private void DeleteBranch(long idEmployeeCategory)
    {
        var node = AllNodes.Single(o => o.IsCategory && o.IdSourceObject == idEmployeeCategory);
        var confirmationText = string.Format(AppStrings.EmployeesTree_ConfirmDeleteBranchWithName, node.Text);

        AppCommons.GlobalDialogsState.ShowConfirm(confirmationText, async () =>
        {
            try
            {
                await EmployeeCategoriesState.DeleteEntityAsync(idEmployeeCategory);
                await EmployeesTreeNodesState.RemoveCategoryNodeAsync(idEmployeeCategory);

                AllNodes.Remove(node);
                await UpdateVisibleNodesAsync();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Employee category deletion failed.");
                AppCommons.ApplicationStateFacade.ShowToastError(ex);
            }
        });
    }

    /// <summary>
    /// Opens the absence-proof dialog for the current company and the clicked category, and does
    /// nothing when the dialog has not been captured yet.
    /// </summary>
    private void AssignAbsenceProofToEmployeeCategory(long idEmployeeCategory) =>
        AbsenceProofsCreationDialog?.ShowAsync(AppCommons.AppContext.IdCompany, idEmployeeCategory);

    /// <summary>
    /// The root category can be neither deleted nor edited, so both items are disabled for it. Its
    /// delete label is formatted with an empty name, while other categories get their name in
    /// quotes.
    /// </summary>
    private void ShowContextMenu(EmployeesTreeNodeItem item, double xPosition, double yPosition)
    {
        var isRootNode = item.Id == _rootNodeData?.IdNode;
        ContextMenuItem_DeleteBranch.Disabled = isRootNode;
        ContextMenuItem_EditBranch.Disabled = isRootNode;

        if (isRootNode)
        {
            ContextMenuItem_DeleteBranch.Text = string.Format(AppStrings.EmployeesTree_DeleteBranchWithName, string.Empty);
        }
        else
        {
            ContextMenuItem_DeleteBranch.Text = string.Format(AppStrings.EmployeesTree_DeleteBranchWithName, $"'{item.Text}'");
        }

        ContextMenu.ShowAsync(xPosition, yPosition);
    }

    /// <summary>
    /// Builds the menu models once, during initialization. The delete item's Text holds the
    /// unformatted format string until ShowContextMenu formats it with the clicked node's name.
    /// </summary>
    private void SetupContextMenuItems()
    {
        ContextMenuItem_NewBranch = new ContextMenuItemModel
        {
            CommandType = (int)ContextMenuType.NewBranch,
            IconClass = "fas fa-plus as-color-success",
            Text = AppStrings.EmployeesTree_NewBranch
        };

        ContextMenuItem_EditBranch = new ContextMenuItemModel
        {
            CommandType = (int)ContextMenuType.EditBranch,
            IconClass = CssClasses.Info("fas fa-pen"),
            Text = AppStrings.EmployeesTree_EditBranch
        };

        ContextMenuItem_DeleteBranch = new ContextMenuItemModel
        {
            CommandType = (int)ContextMenuType.DeleteBranch,
            IconClass = "fas fa-trash-alt as-color-danger",
            Text = AppStrings.EmployeesTree_DeleteBranchWithName
        };

        ContextMenuItem_AssignAbsenceProofToBranch = new ContextMenuItemModel
        {
            CommandType = (int)ContextMenuType.AssignAbsenceProofToBranch,
            IconImage = CommonsIcons.Calendar16,
            Text = AppStrings.EmployeesTree_AssignAbsenceProof
        };

        MenuItems = new List<ContextMenuItemModel>
        {
            ContextMenuItem_NewBranch,
            ContextMenuItem_EditBranch,
            ContextMenuItemModel.CreateSeparator(),
            ContextMenuItem_DeleteBranch,
            ContextMenuItemModel.CreateSeparator(),
            ContextMenuItem_AssignAbsenceProofToBranch
        };
    }

    /// <summary>
    /// Copies one source record onto an item. HasChildren scans every source node for one whose
    /// IdParentNode equals this IdNode, so with an empty list it is always false. An IdParentNode
    /// of 0 becomes a null ParentId, which makes the item top level. Only employees can be
    /// dismissed, and only when their employee record is inactive.
    /// </summary>
    private static EmployeesTreeNodeItem PopulateTreeNodeItem(EmployeesTreeNodeItem item, EmployeesTreeNodeData data, IEnumerable<EmployeesTreeNodeData> allSourceNodes)
    {
        item.Expanded = data.IsCategory;
        item.HasChildren = allSourceNodes.Any(n => n.IdParentNode == data.IdNode);

        item.Id = data.IdNode;

        item.IsCategory = data.IsCategory;
        item.IsDismissed = !data.IsCategory && !data.IsEmployeeActive;
        item.Text = data.Description;
        item.ParentId = data.IdParentNode != 0
            ? data.IdParentNode
            : null;
        item.IdSourceObject = data.Id;

        return item;
    }

    /// <summary>
    /// Rebuilds AllNodes from the source data. In categories-only mode, employee nodes are dropped
    /// and HasChildren is cleared on categories left with no child category. Otherwise, categories
    /// whose HasChildren is false are removed in passes until a pass removes nothing.
    /// </summary>
    private void CreateTreeNodes(IEnumerable<EmployeesTreeNodeData> sourceNodes)
    {
        var items = sourceNodes.Select(o => PopulateTreeNodeItem(new EmployeesTreeNodeItem(), o, sourceNodes)).ToList();

        if (ShowOnlyCategories)
        {
            items = items.Where(o => o.IsCategory).ToList();
            foreach (var node in items)
            {
                if (node.HasChildren && !items.Any(o => o.ParentId == node.Id))
                {
                    node.HasChildren = false;
                }
            }
        }
        else
        {
            EmployeesTreeNodeItem[] nodesToRemove;
            do
            {
                nodesToRemove = items.Where(o => o.IsCategory && !o.HasChildren).ToArray();
                foreach (var node in nodesToRemove)
                {
                    items.Remove(node);
                }
            } while (nodesToRemove.Length != 0);
        }

        // The company node has no ParentId, so it renders with the building icon. It is inserted
        // first in the list.
        if (ShowCompanyNode)
        {
            items.Insert(0, new EmployeesTreeNodeItem
            {
                Id = CompanyNodeId,
                IsCategory = true,
                Text = DataStrings.Company.ToUpper()
            });
        }

        // AllNodes is a readonly field, so it is emptied and refilled in place rather than
        // replaced.
        AllNodes.Clear();
        AllNodes.AddRange(items);
    }

    /// <summary>
    /// A positive id loads the existing category. Otherwise a new category is created under
    /// idParentCategory, or with parent 0 when none is given, at one level below its parent, so a
    /// parent at level 2 gives level 3. The tree is updated only when the dialog closes with Saved.
    /// </summary>
    private async void OpenEmployeeCategoryEditingWindow(long? idEmployeeCategory = null, long? idParentCategory = null)
    {
        EmployeeCategory2 employeeCategory;

        if (idEmployeeCategory is > 0)
        {
            employeeCategory = await EmployeeCategoriesState.GetEntityAsync(idEmployeeCategory.Value, forceReload: false);
        }
        else
        {
            employeeCategory = new EmployeeCategory2
            {
                IdCompany = AppCommons.AppContext.IdCompany,
                IdParent = idParentCategory ?? 0
            };

            if (idParentCategory is > 0)
            {
                var parentCategory = await EmployeeCategoriesState.GetEntityAsync(idParentCategory.Value, forceReload: false);
                employeeCategory.Level = parentCategory.Level + 1;
            }
        }

        EmployeeCategoryEditDialog.Show(employeeCategory, (result, data) =>
        {
            if (result == DialogClosedResult.Saved)
            {
                AddOrUpdateCategoryNodeAsync(data);
            }
        });
    }

    /// <summary>
    /// When a node for this category already exists, only its text is updated. Otherwise a new
    /// category node is created and placed in AllNodes. In both cases the shared state is reset and
    /// a render is forced.
    /// </summary>
    private async Task AddOrUpdateCategoryNodeAsync(EmployeeCategory2 employeeCategory)
    {
        var existingNode = AllNodes
            .SingleOrDefault(o => o.IsCategory && o.IdSourceObject == employeeCategory.Id);

        if (existingNode is not null)
        {
            existingNode.Text = employeeCategory.Name;
            await EmployeesTreeNodesState.ResetStateAsync();
            _shouldRenderHelper.Reset();

            StateHasChanged();
            return;
        }

        var parentNode = AllNodes
            .SingleOrDefault(o => o.IsCategory && o.IdSourceObject == employeeCategory.IdParent);

        if (parentNode is not null)
        {
            // The parent now has a child, so the tree shows an expander on it.
            parentNode.HasChildren = true;
        }

        // The new node id is one past the current maximum, so with node ids up to 40 it gets 41.
        var maxIdFound = AllNodes.Max(o => o.Id);
        var data = new EmployeesTreeNodeData
        {
            IdNode = maxIdFound + 1,
            Description = employeeCategory.Name,
            IdParentCategory = employeeCategory.IdParent,
            IdParentNode = parentNode?.Id ?? 0,
            IsCategory = true,
            Id = employeeCategory.Id
        };

        var nodeItem = PopulateTreeNodeItem(new EmployeesTreeNodeItem(), data, Enumerable.Empty<EmployeesTreeNodeData>());

        // Finds the first node in alphabetical order, skipping the root, whose text compares
        // greater than the new name. For example, with "Admin", "Finance" and "Sales", a new
        // "Logistics" lands at Sales' position in AllNodes. If that node is the parent itself, the
        // new node goes right after the parent instead.
        var nodeForOrder = AllNodes.OrderBy(o => o.Text).FirstOrDefault(o => o.Id != _rootNodeData.IdNode && o.Text.CompareTo(nodeItem.Text) == 1);
        if (nodeForOrder is not null)
        {
            var index = AllNodes.IndexOf(nodeForOrder);
            if (parentNode?.Equals(nodeForOrder) == true)
            {
                index++;
            }

            AllNodes.Insert(index, nodeItem);
        }
        else
        {
            AllNodes.Add(nodeItem);
        }

        // After the node list is changed, the shared state is reset and visibility is recomputed.
        // The parent is queued to be expanded by the timer only when it is not already expanded.
        await EmployeesTreeNodesState.ResetStateAsync();
        await UpdateVisibleNodesAsync();

        _shouldRenderHelper.Reset();
        StateHasChanged();

        if (parentNode is not null && !ExpandedItems.Contains(parentNode))
        {
            _nodesToExpand = new[] { parentNode };
        }

        _expandNodesTimerHelper.StartOrReset();
    }

    /// <summary>
    /// Loads either the tree for the responsible employee in the chosen view mode or the full tree.
    /// Single throws unless exactly one root record exists. The nodes are then rebuilt, filtered
    /// and rendered, and the expand-all timer is started.
    /// </summary>
    private async Task LoadTreeNodesAsync()
    {
        _rootNodeData = null!;
        IEnumerable<EmployeesTreeNodeData>? sourceNodes;

        if (_filterPerIdEmployeeResponsible.HasValue)
        {
            sourceNodes = await EmployeesTreeNodesState.GetTreeDataForEmployeeAsync(_filterPerIdEmployeeResponsible.Value, _treeViewModeForResponsible);
        }
        else
        {
            sourceNodes = await EmployeesTreeNodesState.GetFullTreeDataAsync();
        }

        _rootNodeData = sourceNodes.Single(o => o.IdParentNode == 0 && o.IdParentCategory == 0 && o.Id == 0);

        sourceNodes ??= Array.Empty<EmployeesTreeNodeData>();

        CreateTreeNodes(sourceNodes);

        await UpdateVisibleNodesAsync();

        StateHasChanged();
        _expandAllTimerHelper.StartOrReset();
    }

    /// <summary>
    /// Collects the nodes to hide and removes them from a copy of AllNodes. The dismissed, text and
    /// tag filters only hide employee nodes that have a parent. Categories are hidden only by the
    /// custom callback. A node listed twice is harmless, because the second Remove finds nothing.
    /// </summary>
    private async Task UpdateVisibleNodesAsync()
    {
        var nodesToHide = new List<EmployeesTreeNodeItem>();

        // Hidden dismissed employees are also removed from the checked items, so they are not
        // reported as checked while invisible.
        if (!ShowInactiveNodes)
        {
            nodesToHide.AddRange(AllNodes.Where(o => o.IsDismissed && !o.IsCategory && o.ParentId.HasValue));

            var checkedItems = CheckedItems.Select(o => (EmployeesTreeNodeItem)o).ToList();
            foreach (var nodeToHide in nodesToHide)
            {
                if (checkedItems.Contains(nodeToHide))
                {
                    checkedItems.Remove(nodeToHide);
                }
            }
            CheckedItems = checkedItems;
        }

        if (!string.IsNullOrWhiteSpace(_nodesFilter) && _nodesFilter.Length >= 3)
        {
            nodesToHide.AddRange(AllNodes.Where(o => !o.IsCategory && o.ParentId.HasValue && !o.Text.Contains(_nodesFilter, StringComparison.InvariantCultureIgnoreCase)));
        }

        // The employees are fetched from the shared state, and those without any of the selected
        // tags are hidden by matching their ids against the nodes' source ids.
        if (_tagsFilter.Any())
        {
            var employees = await EmployeesState.GetEntitiesAsync();
            var idEmployeesToHide = employees.Where(o => !o.HasAnyEmployeeTag(_tagsFilter)).Select(o => o.Id).ToArray();
            nodesToHide.AddRange(AllNodes.Where(o => !o.IsCategory && o.ParentId.HasValue && idEmployeesToHide.Contains(o.IdSourceObject)));
        }

        if (CustomNodeFilterCallback is not null)
        {
            foreach (var node in AllNodes)
            {
                if (CustomNodeFilterCallback.Invoke(new CustomNodeFilterArgs(node.IsCategory, node.IdSourceObject)) &&
                    !nodesToHide.Contains(node))
                {
                    nodesToHide.Add(node);
                }
            }
        }

        var visibleNodes = AllNodes.ToList();
        foreach (var nodeToHide in nodesToHide)
        {
            visibleNodes.Remove(nodeToHide);
        }
        
        VisibleNodes = visibleNodes;

        // The first visibility update also starts the expand-all timer.
        if (_firstLoad)
        {
            _firstLoad = false;
            _expandAllTimerHelper.StartOrReset();
        }

        StateHasChanged();
    }

    /// <summary>
    /// Iterates over a snapshot because the loop removes from the same collection. Each node for
    /// which the callback returns true is removed.
    /// </summary>
    private void ApplyCustomFilterToNodeItems(ICollection<EmployeesTreeNodeItem> nodes)
    {
        if (CustomNodeFilterCallback != null)
        {
            foreach (var node in nodes.ToArray())
            {
                if (CustomNodeFilterCallback.Invoke(new CustomNodeFilterArgs(node.IsCategory, node.IdSourceObject)))
                {
                    nodes.Remove(node);
                }
            }
        }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Returns an id only for one selected employee with a non-zero source id. It returns null for
    /// no selection, a category or id 0, and SingleOrDefault throws when more than one item is
    /// selected.
    /// </summary>
    public long? GetSelectedEmployeeId()
    {
        if ((SelectedItems.SingleOrDefault() as EmployeesTreeNodeItem) is not { } node)
        {
            return null;
        }

        return node.IdSourceObject == 0 || node.IsCategory
            ? null
            : node.IdSourceObject;
    }

    /// <summary>
    /// True when the synthetic company node is among the checked items.
    /// </summary>
    public bool IsCompanyNodeSelected => CheckedItems.Select(o => (EmployeesTreeNodeItem)o).Any(o => o.IsCategory && o.Id == CompanyNodeId);
    
    /// <summary>
    /// Keeps checked employee nodes with positive source ids, then removes those flagged by the
    /// custom callback.
    /// </summary>
    public long[] GetCheckedEmployeesIds()
    {
        var checkedNodes = CheckedItems.Select(o => (EmployeesTreeNodeItem)o).Where(o => !o.IsCategory && o.IdSourceObject > 0).ToList();
        ApplyCustomFilterToNodeItems(checkedNodes);
        return checkedNodes.Select(o => o.IdSourceObject).ToArray();
    }

    /// <summary>
    /// Dismissed employees are included when they are being shown or when forceIncludeDismissed is
    /// set. Nodes flagged by the custom callback are always excluded.
    /// </summary>
    public long[] GetAllEmployeesIds(bool forceIncludeDismissed = false)
    {
        var allNodes = AllNodes.Where(o => !o.IsCategory && o.IdSourceObject > 0 && (ShowInactiveNodes || !o.IsDismissed || forceIncludeDismissed)).ToList();
        ApplyCustomFilterToNodeItems(allNodes);
        return allNodes.Select(o => o.IdSourceObject).ToArray();
    }

    /// <summary>
    /// Falls back to every employee, under the same dismissed rule, when no employee is checked.
    /// </summary>
    public long[] GetCheckedOrAllEmployeesIds()
    {
        var idEmployees = GetCheckedEmployeesIds();

        return idEmployees.Any()
            ? idEmployees
            : GetAllEmployeesIds();
    }

    #endregion

    #region Rendering

    /// <summary>
    /// Renders the header, the tree and the options row inside a wrapper div, followed by the
    /// context menu and both dialogs. The filter controls and the dismissed checkbox are omitted in
    /// categories-only mode. The sequence numbers are fixed per element, as the Blazor diffing
    /// requires.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "employees-tree");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "employees-tree__header");
        if (!ShowOnlyCategories)
        {
            builder.OpenComponent<TelerikTextBox>(4);
            builder.AddAttribute(5, "PlaceHolder", AppStrings.EmployeesTree_FilterPlaceholder);
            builder.AddAttribute(6, "Class", "employees-tree__filter");
            // The text box callback is wrapped as non-rendering, so typing does not re-render the
            // component; the debounce timer drives the update instead.
            builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<string>(this, EventHelper.AsNonRendering<string>(new Action<string>(HandleNodesFilterInput))));
            builder.AddAttribute(8, "Width", "100%");
            builder.CloseComponent();

            builder.OpenComponent<AsTagsFilterSelector>(9);
            builder.AddAttribute(10, "OnTagsSelectionChanged", new Action<IEnumerable<string>>(HandleOnTagsSelectionChanged));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "employees-tree__tree-container");

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "employees-tree__tree");

        builder.OpenComponent<TelerikTreeView>(16);
        // The tree view binds to VisibleNodes, so filtered-out nodes never reach it while AllNodes
        // keeps the full set.
        builder.AddAttribute(17, "Data", VisibleNodes);
        builder.AddAttribute(18, "CheckBoxMode", CheckBoxMode);
        builder.AddAttribute(19, "SelectionMode", TreeViewSelectionMode.Single);
        // Checking a node cascades to its children and updates its parents, so checking a category
        // checks every visible employee under it.
        builder.AddAttribute(20, "CheckChildren", true);
        builder.AddAttribute(21, "CheckParents", true);
        builder.AddAttribute(22, "ExpandedItems", ExpandedItems);
        builder.AddAttribute(23, "ExpandedItemsChanged", EventCallback.Factory.Create<IEnumerable<object>>(this, new Action<IEnumerable<object>>(HandleExpandedItemsChanged)));
        builder.AddAttribute(24, "OnItemContextMenu", EventCallback.Factory.Create<TreeViewItemContextMenuEventArgs>(this, new Action<TreeViewItemContextMenuEventArgs>(HandleTreeItemContextMenu)));
        builder.AddAttribute(25, "CheckedItems", CheckedItems);
        builder.AddAttribute(26, "CheckedItemsChanged", EventCallback.Factory.Create<IEnumerable<object>>(this, new Action<IEnumerable<object>>(value => CheckedItems = value)));
        builder.AddAttribute(27, "SelectedItems", SelectedItems);
        builder.AddAttribute(28, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<object>>(this, new Action<IEnumerable<object>>(value => SelectedItems = value)));
        builder.AddAttribute(29, "TreeViewBindings", (RenderFragment)(bindingsBuilder =>
        {
            bindingsBuilder.OpenComponent<TreeViewBinding>(30);
            // The data is flat, and the tree view builds the hierarchy by reading each item's
            // ParentId.
            bindingsBuilder.AddAttribute(31, "ParentIdField", "ParentId");
            bindingsBuilder.AddAttribute(32, "ItemTemplate", (RenderFragment<object>)(context => itemBuilder =>
            {
                var node = context as EmployeesTreeNodeItem;

                // The icon depends on the node. A node without a parent gets a building, a
                // category gets users, a dismissed employee gets a red user-times, and any other
                // employee gets a user.
                if (!node!.ParentId.HasValue)
                {
                    itemBuilder.AddMarkupContent(33, "<span class=\"employees-tree__tree-item-icon\"><i class=\"fas fa-building\"></i></span>");
                }
                else if (node.IsCategory)
                {
                    itemBuilder.AddMarkupContent(34, "<span class=\"employees-tree__tree-item-icon\"><i class=\"fas fa-users\"></i></span>");
                }
                else if (node.IsDismissed)
                {
                    itemBuilder.AddMarkupContent(35, "<span class=\"employees-tree__tree-item-icon\"><i class=\"fas fa-user-times color-error\"></i></span>");
                }
                else
                {
                    itemBuilder.AddMarkupContent(36, "<span class=\"employees-tree__tree-item-icon\"><i class=\"fas fa-user\"></i></span>");
                }

                itemBuilder.OpenElement(37, "label");
                itemBuilder.AddAttribute(38, "class", "k-checkbox-label");
                itemBuilder.AddContent(39, node.Text);
                itemBuilder.CloseElement();
            }));
            bindingsBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();

        if (!ShowOnlyCategories)
        {
            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "employees-tree__option");
            builder.OpenComponent<AsCheckBox>(42);
            builder.AddAttribute(43, "Id", "chkShowDismissed");
            builder.AddAttribute(44, "Label", AppStrings.EmployeesTree_ShowDismissed);
            builder.AddAttribute(45, "ValueChangedCallback", new Action<AsCheckBox, bool>(HandleShowDismissedCheckChanged));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();

        builder.OpenComponent<TelerikContextMenu<ContextMenuItemModel>>(47);
        builder.AddAttribute(48, "Data", MenuItems);
        builder.AddAttribute(49, "ImageUrlField", "IconImage");
        builder.AddAttribute(50, "OnClick", EventCallback.Factory.Create<ContextMenuItemModel>(this, new Action<ContextMenuItemModel>(HandleContextMenuClicked)));
        // The captured reference is what ShowContextMenu uses to open the menu at a position.
        builder.AddComponentReferenceCapture(51, value => ContextMenu = (TelerikContextMenu<ContextMenuItemModel>)value);
        builder.CloseComponent();

        builder.OpenComponent<EmployeeCategoryEditDialog>(53);
        builder.AddComponentReferenceCapture(54, value => EmployeeCategoryEditDialog = (EmployeeCategoryEditDialog)value);
        builder.CloseComponent();

        builder.OpenComponent<AbsenceProofsCreationDialog>(56);
        builder.AddComponentReferenceCapture(57, value => AbsenceProofsCreationDialog = (AbsenceProofsCreationDialog)value);
        builder.CloseComponent();
    }

    #endregion

    #region Dispose pattern

    /// <summary>
    /// Detaches and disposes the filter timer and removes the shared-state subscription made in
    /// OnInitialized.
    /// </summary>
    public void Dispose()
    {
        _timerHelper.Elapsed -= HandleTimerHelperElapsed;
        _timerHelper.Dispose();

        EmployeesTreeNodesState.Unsubscribe(HandleEmployeesTreeNodesStateChanged);
    }

    #endregion
}
