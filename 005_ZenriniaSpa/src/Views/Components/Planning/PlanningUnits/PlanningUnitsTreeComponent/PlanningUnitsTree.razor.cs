/*
 * Shows planning units as a Telerik TreeView, loaded from PlanningUnitsSharedStateService,
 * optionally under a synthetic company root with id -1. On initialization the units are flattened
 * into AllNodes, sorted by name and linked by ParentId. They are then copied to VisibleNodes, the
 * first node is selected, and a 500 ms timer later marks every branch as expanded. A right-click
 * menu creates a child, edits or deletes a unit; results are patched into AllNodes in place
 * instead of reloading. A ShouldRenderHelper is given a key built from parameters and id lists,
 * and public methods hand the selected and checked ids to the parent component.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Helpers.UI;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Planning.PlanningUnits.PlanningUnitEdit;
using Zenrinia.Spa.Views.Planning.PlanningUnits.PlanningUnitsTreeComponent;
using Telerik.Blazor.Components;

#endregion

namespace Zenrinia.Spa.Views.Components.Planning.PlanningUnits.PlanningUnitsTreeComponent
{
    public sealed partial class PlanningUnitsTree : IDisposable
    {
        #region Constants

        /// <summary>
        /// Id of the synthetic company root and the ParentId given to top-level units; because real
        /// unit ids are positive, checks such as Id &lt;= 0 tell this node apart.
        /// </summary>
        public const long CompanyNodeId = -1;

        #endregion


        #region Private fields

        /// <summary>
        /// Three 500 ms timers: this one's handler refreshes VisibleNodes, the next applies
        /// _nodesToExpand, and the last expands every branch.
        /// </summary>
        private readonly Helpers.TimerHelper _timerHelper;
        private readonly Helpers.TimerHelper _expandNodesTimerHelper;
        private readonly Helpers.TimerHelper _expandAllTimerHelper;

        /// <summary>
        /// Node that was last right-clicked; menu commands act on it, and it is null until the
        /// first right-click.
        /// </summary>
        private PlanningUnitsTreeNodeItem _nodeForContextMenu;
        /// <summary>
        /// Nodes queued by AddOrUpdateTreeNode for the expand-nodes timer; the handler appends them
        /// to ExpandedItems and then sets this back to null.
        /// </summary>
        private IEnumerable<PlanningUnitsTreeNodeItem> _nodesToExpand;

        /// <summary>
        /// Kept as fields so HandleTreeItemContextMenu can remove items from a copy by reference
        /// and rewrite the delete item's text.
        /// </summary>
        private ContextMenuItemModel ContextMenuItem_NewBranch;
        private ContextMenuItemModel ContextMenuItem_EditBranch;
        private ContextMenuItemModel ContextMenuItem_DeleteBranch;

        /// <summary>
        /// Full menu as built by SetupContextMenuItems; MenuItems holds the per-click copy that is
        /// actually shown.
        /// </summary>
        private IEnumerable<ContextMenuItemModel> AllMenuItems = Enumerable.Empty<ContextMenuItemModel>();

        private readonly ShouldRenderHelper _shouldRenderHelper = new();

        /// <summary>
        /// Makes UpdateVisibleNodes start the expand-all timer on its first call only.
        /// </summary>
        private bool _firstLoad = true;

        #endregion

        #region Private properties

        [Inject]
        private ILogger<PlanningUnitsTree> Logger { get; set; }

        /// <summary>
        /// Shared services
        /// </summary>
        [Inject] 
        private IAppCommonsService AppCommons { get; set; }

        /// <summary>
        /// All data nodes
        /// </summary>
        public readonly List<PlanningUnitsTreeNodeItem> AllNodes = new();

        /// <summary>
        /// Services
        /// </summary>
        [Inject]
        private PlanningUnitsSharedStateService PlanningUnitsState { get; set; }

        #endregion

        #region Public properties
        
        /// <summary>
        /// When true, CreateTreeNodes inserts the company root at index 0.
        /// </summary>
        [Parameter]
        public bool ShowCompanyNode { get; set; }

        /// <summary>
        /// If true the component will show checkboxes
        /// </summary>
        [Parameter]
        public bool ShowCheckboxes { get; set; } = true;

        /// <summary>
        /// Allow branches collapsing when clicked (arrow down to the left)
        /// </summary>
        [Parameter]
        public bool CanCollapseBranches { get; set; } = true;


        /// <summary>
        /// Every assignment through the setter raises SelectedItemsChanged, even if the same items
        /// are assigned again.
        /// </summary>
        private IEnumerable<object> _selectedItems = Enumerable.Empty<object>();
        public IEnumerable<object> SelectedItems
        {
            get { return _selectedItems; }
            set
            {
                _selectedItems = value;
                SelectedItemsChanged?.Invoke(_selectedItems);
            }
        }

        /// <summary>
        /// Like SelectedItems, every assignment through the setter raises CheckedItemsChanged.
        /// </summary>
        private IEnumerable<object> _checkedItems = Enumerable.Empty<object>();
        public IEnumerable<object> CheckedItems
        {
            get { return _checkedItems; }
            set
            {
                _checkedItems = value;
                CheckedItemsChanged?.Invoke(_checkedItems);
            }
        }

        /// <summary>
        /// Is called after component initialization
        /// </summary>
        [Parameter]
        public Action InitComplete { get; set; }


        [Parameter]
        public Action<IEnumerable<object>> SelectedItemsChanged { get; set; }
        [Parameter]
        public Action<IEnumerable<object>> CheckedItemsChanged { get; set; }
        [Parameter]
        public bool PlanningUnitContextMenuEnabled { get; set; }
        /// <summary>
        /// When true, LoadTreeNodesAsync drops units whose HideFromLists is set before any node is
        /// built.
        /// </summary>
        [Parameter]
        public bool ApplyHidePlanningUnitsFromLists { get; set; }

        /// <summary>
        /// True when the component has been initialized once
        /// </summary>
        public bool Initialized { get; set; } = false;


        /// <summary>
        /// All expanded items
        /// </summary>
        public IEnumerable<object> ExpandedItems { get; set; } = Enumerable.Empty<object>();

        /// <summary>
        /// All nodes that are visible in the tree view in current moment
        /// </summary>
        public List<PlanningUnitsTreeNodeItem> VisibleNodes { get; set; } = new List<PlanningUnitsTreeNodeItem>();

        /// <summary>
        /// Multiple when ShowCheckboxes is true, otherwise None; it is also part of the render key.
        /// </summary>
        private TreeViewCheckBoxMode CheckBoxMode
        {
            get
            {
                if (ShowCheckboxes == false)
                {
                    return TreeViewCheckBoxMode.None;
                }
                else
                {
                    return TreeViewCheckBoxMode.Multiple;
                }
            }
        }

        #endregion

        #region Protected components properties
        private TelerikContextMenu<ContextMenuItemModel> ContextMenu { get; set; }
        private PlanningUnitEditDialog EditDialog { get; set; }
        /// <summary>
        /// Replaced by a new list on each right-click, so the bound menu receives a fresh
        /// collection.
        /// </summary>
        private IEnumerable<ContextMenuItemModel> MenuItems { get; set; } = Enumerable.Empty<ContextMenuItemModel>();

        #endregion


        #region Controller
        /// <summary>
        /// The timer handlers and the render-key handler are attached here, before any parameter is
        /// set.
        /// </summary>
        public PlanningUnitsTree()
        {
            _expandAllTimerHelper = new TimerHelper(TimeSpan.FromMilliseconds(500), false, false);
            _expandAllTimerHelper.Elapsed += HandleExpandAllTimerHelperElapsed;

            _expandNodesTimerHelper = new TimerHelper(TimeSpan.FromMilliseconds(500), false, false);
            _expandNodesTimerHelper.Elapsed += HandleExpandNodesTimerHelperElapsed;

            _timerHelper = new TimerHelper(TimeSpan.FromMilliseconds(500), repeat: false);
            _timerHelper.Elapsed += HandleTimerHelperElapsed;

            _shouldRenderHelper.OnComputeParametersKey += HandleShouldRenderOnComputeParametersKey;
        }

        #endregion

        #region Initialization
        /// <summary>
        /// If Initialized is already true, only a re-render is requested. Otherwise the nodes are
        /// loaded before the menu is built, then Initialized is set and InitComplete is called.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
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
        #endregion

        #region Event handlers

        /// <summary>
        /// Prevent render if no significant changes
        /// </summary>
        /// <param name="values"></param>
        private void HandleShouldRenderOnComputeParametersKey(Dictionary<string, object> values)
        {
            // Each collection is flattened to a comma-joined string of ids, so the key compares by
            // content rather than by reference. The casts assume every checked and expanded item
            // is a PlanningUnitsTreeNodeItem; any other object would throw InvalidCastException.
            values.Add(nameof(ShowCompanyNode), ShowCompanyNode);
            values.Add(nameof(ShowCheckboxes), ShowCheckboxes);
            // SelectedItems is joined from each item's ToString result rather than from an id.
            values.Add(nameof(SelectedItems), string.Join(',', _selectedItems));
            values.Add(nameof(PlanningUnitContextMenuEnabled), PlanningUnitContextMenuEnabled);
            values.Add(nameof(Initialized), Initialized);
            values.Add(nameof(CheckedItems), string.Join(',', CheckedItems.Select(o => ((PlanningUnitsTreeNodeItem)o).Id )));
            values.Add(nameof(ExpandedItems), string.Join(',', ExpandedItems.Select(o => ((PlanningUnitsTreeNodeItem)o).Id)));
            values.Add(nameof(AllNodes), string.Join(',', AllNodes.Select(o => o.Id)));
            values.Add(nameof(VisibleNodes), string.Join(',', VisibleNodes.Select(o => o.Id)));
            // Treeviews seems that does not allow to check if IEnumerables have changed in a Dictionary, so we use a string with their ids
            values.Add(nameof(CheckBoxMode), CheckBoxMode);
            // Menu items are keyed by Text, so a new delete label (which holds the node name)
            // changes the key.
            values.Add(nameof(MenuItems), string.Join(',', MenuItems.Select(o => o.Text)));
        }


        /// <summary>
        /// Only counts are compared. For example, 5 expanded items followed by a report of 4 is
        /// taken as a collapse and ignored when CanCollapseBranches is false, while any change that
        /// keeps or raises the count is always accepted.
        /// </summary>
        private void HandleExpandedItemsChanged(IEnumerable<object> items)
        {
            var newItemsCount = items.Count();
            var previousItemsCount = ExpandedItems.Count();

            // If CanCollapseBranches is false, avoid collapsing existing branches
            var trying_to_collapse = (newItemsCount < previousItemsCount);

            if(trying_to_collapse == true)
            {
                if(CanCollapseBranches == false)
                {
                    return;
                }
            }

            ExpandedItems = items;
        }

        private void HandleTreeItemContextMenu(TreeViewItemContextMenuEventArgs args)
        {
            // Defaults to no render so a right-click while the menu is disabled does not re-render
            // the tree.
            args.ShouldRender = false;
            if (PlanningUnitContextMenuEnabled == false)
            {
                return;
            }

            _nodeForContextMenu = (PlanningUnitsTreeNodeItem)args.Item;
            args.ShouldRender = true;
            // Coordinates stay at 0,0 when the event is not a mouse event.
            var X = 0.0;
            var Y = 0.0;

            if (args.EventArgs is MouseEventArgs mouseArgs)
            {
                X = mouseArgs.ClientX;
                Y = mouseArgs.ClientY;
            }

            // Working on a copy leaves AllMenuItems whole for the next right-click.
            var menuItems = AllMenuItems.ToList();

            // If no existing item, item cannot be deleted or edited
            if(_nodeForContextMenu.Id <= 0)
            {
                menuItems.Remove(ContextMenuItem_DeleteBranch);
                menuItems.Remove(ContextMenuItem_EditBranch);
            }

            // Clone required in order to prevent re-render failure
            MenuItems = menuItems;

            // The shared delete item is changed in place, so its label always names the node
            // right-clicked most recently.
            ContextMenuItem_DeleteBranch.Text = String.Format(AppStrings.PlanningUnitsTree_DeleteBranchWithName, "'" + _nodeForContextMenu.Text + "'");
            StateHasChanged();

            ContextMenu.ShowAsync(X, Y);
        }

        /// <summary>
        /// These values are stored as ints in ContextMenuItemModel.CommandType and matched in
        /// HandleContextMenuClicked.
        /// </summary>
        private enum ContextMenuType
        {
            NewBranch = 0,
            EditBranch = 1,
            DeleteBranch = 2,
        }
        /// <summary>
        /// Commands use the node's IdSourceObject; for New it is passed as the parent id and the
        /// unit id is null.
        /// </summary>
        private void HandleContextMenuClicked(ContextMenuItemModel item)
        {
            if (_nodeForContextMenu == null)
            {
                return;
            }

            var idPlanningUnit = _nodeForContextMenu.IdSourceObject;
            switch (item.CommandType)
            {
                case (int)ContextMenuType.DeleteBranch:
                    DeleteBranch(idPlanningUnit);
                    break;
                case (int)ContextMenuType.EditBranch:
                    OpenEditingWindow(idPlanningUnit);
                    break;
                case (int)ContextMenuType.NewBranch:
                    OpenEditingWindow(null, idPlanningUnit);
                    break;
            }
        }

        /// <summary>
        /// Timed event
        /// </summary>
        private void HandleTimerHelperElapsed()
        {
            UpdateVisibleNodes();
        }

        /// <summary>
        /// Expansion is set from HasChildren, so only nodes known to have children become expanded.
        /// </summary>
        private void HandleExpandAllTimerHelperElapsed()
        {
            // We delay expanded because if we do it too early,
            // Telerik TreeView renders a totally expanded tree
            // that we are not able to control
            // THIS IS A BIG PROBLEM, because is slow, and when we are selecting 
            // multiple employees it looks messy
            ExpandedItems = AllNodes.Where(o => o.HasChildren == true).ToArray();
            StateHasChanged();
        }

        /// <summary>
        /// Runs after AddOrUpdateTreeNode has rendered the new node. It returns early when nothing
        /// was queued, because that method starts this timer even when no parent needs expanding.
        /// </summary>
        private void HandleExpandNodesTimerHelperElapsed()
        {
            if (_nodesToExpand == null)
            {
                return;
            }

            var expandedItems = ExpandedItems.ToList();
            foreach (var node in _nodesToExpand)
            {
                expandedItems.Add(node);
            }
            ExpandedItems = expandedItems.ToArray();
            _nodesToExpand = null;
            StateHasChanged();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Single throws if no node, or more than one node, has this source id. The node leaves
        /// AllNodes only after DeleteEntityAsync succeeds; on an exception the error is logged and
        /// shown as a toast, and the tree is left unchanged.
        /// </summary>
        private void DeleteBranch(long idPlanningUnit)
        {
            var node = AllNodes.Single(o => o.IdSourceObject == idPlanningUnit);
            var message = string.Format(AppStrings.PlanningUnitsTree_ConfirmDeleteBranchWithName, node.Text);

            AppCommons.GlobalDialogsState.ShowConfirm(message, async () =>
            {
                try
                {
                    await PlanningUnitsState.DeleteEntityAsync(idPlanningUnit);

                    AllNodes.Remove(node);

                    // Update parent HasChildren if it does not have any other children
                    if (node.ParentId > 0)
                    {
                        var parentHasAnyOtherChildren = AllNodes.Any(o => o.ParentId == node.ParentId);
                        if (parentHasAnyOtherChildren == false)
                        {
                            AllNodes.Where(o => o.Id == node.ParentId.Value).Single().HasChildren = false;
                        }
                    }

                    UpdateVisibleNodes();
                }
                catch (Exception exc)
                {
                    Logger.LogError(exc, "Planning unit deletion failed.");

                    AppCommons.ApplicationStateFacade.ShowToastError(exc);
                }
            });
        }


        /// <summary>
        /// Creates the three items in New, Edit, Delete order; the order of the menu follows this
        /// list.
        /// </summary>
        private void SetupContextMenuItems()
        {
            ContextMenuItem_NewBranch = new ContextMenuItemModel
            {
                CommandType = (int)ContextMenuType.NewBranch,
                IconClass = "fas fa-plus as-color-success",
                Text = AppStrings.PlanningUnitsTree_NewBranch,
            };
            ContextMenuItem_EditBranch = new ContextMenuItemModel {
                CommandType = (int)ContextMenuType.EditBranch,
                IconClass = CssClasses.Info("fas fa-pen"),
                Text = AppStrings.PlanningUnitsTree_EditBranch,
            };
            // Its initial Text is the unformatted template; HandleTreeItemContextMenu overwrites
            // it on each right-click.
            ContextMenuItem_DeleteBranch = new ContextMenuItemModel {
                CommandType = (int)ContextMenuType.DeleteBranch,
                IconClass = "fas fa-trash-alt as-color-danger",
                Text = AppStrings.PlanningUnitsTree_DeleteBranchWithName,
            };

            var allMenus = new List<ContextMenuItemModel>()
            {
                ContextMenuItem_NewBranch,
                ContextMenuItem_EditBranch,
                ContextMenuItem_DeleteBranch
            };

            AllMenuItems = allMenus;
        }

        /// <summary>
        /// Populates the TreeNodeItem with the planning unit data provided
        /// </summary>
        /// <param name="item"></param>
        /// <param name="data"></param>
        /// <param name="planningUnits"></param>
        /// <returns></returns>
        private static PlanningUnitsTreeNodeItem PopulateTreeNodeItem(PlanningUnitsTreeNodeItem item, PlanningUnit2 data, IEnumerable<PlanningUnit2> planningUnits)
        {
            item.Expanded = true;
            item.HasChildren = planningUnits.Any(n => n.IdParent == data.Id);
            item.Id = data.Id;
            item.Text = data.Name;
            item.ParentId = data.IdParent;
            item.IdSourceObject = data.Id; 


            if (!(item.ParentId > 0))
            {                            
                // The root node must have -1 as id parent
                item.ParentId = CompanyNodeId;
            }

            return item;
        }

        /// <summary>
        /// Creates the TreeView data nodes
        /// </summary>
        /// <param name="planningUnits"></param>
        private void CreateTreeNodes(IEnumerable<PlanningUnit2> planningUnits)
        {
            var list = planningUnits.OrderBy(o => o.Name).Select(o => PopulateTreeNodeItem(new PlanningUnitsTreeNodeItem(), o, planningUnits)).ToList();

            if (ShowCompanyNode == true)
            {
                foreach (var item in list)
                {
                    if(!(item.ParentId > 0))
                    {
                        item.ParentId = CompanyNodeId;
                    }
                }

                // The company root has children whenever at least one unit was loaded.
                list.Insert(0, new PlanningUnitsTreeNodeItem
                {
                    Id = CompanyNodeId,
                    Text = DataStrings.Company.ToUpper(),
                    HasChildren = list.Any()
                });
            }

            AllNodes.Clear();
            AllNodes.AddRange(list);
        }


        /// <summary>
        /// Opens the planning unit editing dialog to create/edit a new one
        /// </summary>
        /// <param name="idPlanningUnit"></param>
        private async void OpenEditingWindow(long? idPlanningUnit, long? idParentPlanningUnit = null)
        {
            PlanningUnit2 planningUnit;

            if (idPlanningUnit > 0)
            {
                planningUnit = await PlanningUnitsState.GetEntityAsync(idPlanningUnit.Value, forceReload: false);
            }
            else
            {
                planningUnit = new PlanningUnit2
                {
                    IdDomain = AppCommons.AppContext.IdDomain,
                    IdCompany = AppCommons.AppContext.IdCompany,
                    IdParent = idParentPlanningUnit.GetValueOrDefault()
                };

                if (idParentPlanningUnit > 0)
                {
                    // Get parent level
                    var parentPlanningUnit = await PlanningUnitsState.GetEntityAsync(idParentPlanningUnit.Value, forceReload: false);
                    planningUnit.Level = parentPlanningUnit.Level + 1;
                }
            }
            
            EditDialog.Show(planningUnit, (DialogClosedResult result, PlanningUnit2 data) =>
            {
                if (result == DialogClosedResult.Saved)
                {
                    // We just refresh the node
                    AddOrUpdateTreeNode(data);
                }
            });
        }

        /// <summary>
        /// A unit that already has a node is only renamed: its position is not re-sorted and
        /// VisibleNodes is not rebuilt. Reset is called because the render key holds ids, not
        /// texts, so a rename alone would not change it.
        /// </summary>
        private void AddOrUpdateTreeNode(PlanningUnit2 planningUnit)
        {
            // Try to update the existing node if possible
            var existingNode = AllNodes.SingleOrDefault(o => o.IdSourceObject == planningUnit.Id);
            if(existingNode != null)
            {
                existingNode.Text = planningUnit.Name;
                _shouldRenderHelper.Reset();
                StateHasChanged();
                return;
            }

            // Expand the parent
            var parentNode = AllNodes.SingleOrDefault(o => o.IdSourceObject == planningUnit.IdParent);
            if(parentNode != null)
            {
                parentNode.HasChildren = true;
            }


            // If not, add a new node ordered
            var nodeItem = PopulateTreeNodeItem(new PlanningUnitsTreeNodeItem(), planningUnit, Enumerable.Empty<PlanningUnit2>());

            // Finds, in name order, the first non-company node whose Text compares greater
            // (CompareTo returns 1) and inserts the new node at that node's index in AllNodes.
            // Example: [Company, Alpha, Delta] with new "Beta" finds Delta at index 2 and inserts
            // there; if no name sorts after it, the node is appended.
            var orderedNode = AllNodes.OrderBy(o => o.Text).FirstOrDefault(o => o.Id != CompanyNodeId && o.Text.CompareTo(nodeItem.Text) == 1);
            if (orderedNode != null)
            {
                var position = AllNodes.IndexOf(orderedNode);

                // If parent is the first item, we add the new node to the position after the parent
                if (parentNode != null && parentNode.Equals(orderedNode))
                {
                    position++;
                }

                AllNodes.Insert(position, nodeItem);
            }
            else
            {
                AllNodes.Add(nodeItem);
            }

            UpdateVisibleNodes();


            _shouldRenderHelper.Reset();
            StateHasChanged();

            // Only a parent that is not yet expanded is queued; the expansion is applied when the
            // timer elapses, after the render above.
            if(parentNode != null && ExpandedItems.Contains(parentNode) == false)
            {
                _nodesToExpand = new[] { parentNode };
            }
            _expandNodesTimerHelper.StartOrReset();
        }

        /// <summary>
        /// Load tree nodes and tree groups
        /// </summary>
        private async Task LoadTreeNodesAsync()
        {
            var planningUnits = await PlanningUnitsState.GetEntitiesAsync();

            if (ApplyHidePlanningUnitsFromLists == true)
            {
                planningUnits = planningUnits.Where(o => o.HideFromLists == false).ToList();
            }

            CreateTreeNodes(planningUnits);
            UpdateVisibleNodes();

            // By default, select the first node
            if (VisibleNodes.Any())
            {
                SelectedItems = new[] { VisibleNodes.First() };
            }

            StateHasChanged();


            // The first UpdateVisibleNodes call has already started this timer; it is started
            // again here as the last step of loading.
            _expandAllTimerHelper.StartOrReset();
        }

        /// <summary>
        /// VisibleNodes receives a new list holding every node of AllNodes in the same order.
        /// </summary>
        private void UpdateVisibleNodes()
        {
            var items2Remove = new List<PlanningUnitsTreeNodeItem>();
            var temp = AllNodes.ToList();

            foreach (var filteredItem in items2Remove)
            {
                temp.Remove(filteredItem);
            }

            VisibleNodes = temp;

            if(_firstLoad)
            {
                _firstLoad = false;
                _expandAllTimerHelper.StartOrReset();
            }

            StateHasChanged();
        }

        private static void ApplyCustomFilterToNodeItems(ICollection<PlanningUnitsTreeNodeItem> items)
        {
        }

        #region Public methods
        /// <summary>
        /// SingleOrDefault throws if more than one item is selected. The result is null when
        /// nothing is selected or when the selected node has no positive source id, as with the
        /// company root.
        /// </summary>
        public long? GetSelectedIdPlanningUnit()
        {
            var selectedItem = SelectedItems.SingleOrDefault() as PlanningUnitsTreeNodeItem;
            if(selectedItem == null)
            {
                return null;
            }

            if(selectedItem.IdSourceObject <=0)
            {
                return null;
            }

            return selectedItem.IdSourceObject;
        }

        /// <summary>
        /// Returns true if the company node is selected in the parent class
        /// </summary>
        public bool IsCompanyNodeSelected
        {
            get
            {
                return CheckedItems.Select(o => (PlanningUnitsTreeNodeItem)o).Any(o => o.Id == CompanyNodeId);
            }
        }

        /// <summary>
        /// Returns all selected ids (marked checkboxes)
        /// </summary>
        public long[] GetCheckedPlanningUnitsIds()
        {
            var items = CheckedItems.Select(o => (PlanningUnitsTreeNodeItem)o).Where(o => o.IdSourceObject > 0).ToList();
            ApplyCustomFilterToNodeItems(items);
            return items.Select(o => o.IdSourceObject).ToArray();
        }

        /// <summary>
        /// Returns all shown ids (not including the CompanyNode)
        /// </summary>
        /// <returns></returns>
        public long[] GetAllPlanningUnitsIds()
        {
            var items = AllNodes.Where(o => o.IdSourceObject > 0).ToList();
            ApplyCustomFilterToNodeItems(items);
            return items.Select(o => o.IdSourceObject).ToArray();
        }

        /// <summary>
        /// Example: with units 3 and 8 checked the result is [3, 8]; with nothing checked it is
        /// every unit id in the tree.
        /// </summary>
        public long[] GetCheckedOrAllPlanningUnitsIds()
        {
            var selectedIds = GetCheckedPlanningUnitsIds();
            if(selectedIds.Any() == true)
            {
                return selectedIds;
            }
            else
            {
                return GetAllPlanningUnitsIds();
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Because the class implements IDisposable, Blazor calls this when the component is
        /// removed from the render tree.
        /// </summary>
        public void Dispose()
        {
            _timerHelper.Elapsed -= HandleTimerHelperElapsed;
            _timerHelper.Dispose();
        }
    }
}
