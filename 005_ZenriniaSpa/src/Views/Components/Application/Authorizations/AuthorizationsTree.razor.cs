/*
 * Builds an authorization tree from node data made by AuthorizationsTreeNodesBuilder. It keeps
 * every node in AllNodes and shows a filtered copy, VisibleNodes. Filter input restarts a 500 ms
 * timer, and when that timer elapses VisibleNodes is rebuilt from a text filter and an optional
 * caller callback. Checked items stand for granted authorizations: denied authorizations from the
 * caller become a checked set, and unchecked leaves are turned back into denied pairs. The public
 * getters return ids from checked leaves or from all leaves, also passed through the custom
 * filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data.Companies;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Model.Application;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Components.Companies;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Components.Application.Authorizations
{
    public sealed partial class AuthorizationsTree : ComponentBase, IDisposable
    {
        public AuthorizationsTree()
        {
            _expandAllTimerHelper = new TimerHelper(TimeSpan.FromMilliseconds(500));
            _expandAllTimerHelper.Elapsed += HandleExpandAllTimerHelperElapsed;

            _loadDataTimerHelper = new TimerHelper(TimeSpan.FromMilliseconds(100));
            _loadDataTimerHelper.Elapsed += HandleLoadDataTimerHelperElapsed;

            _expandNodesTimerHelper = new TimerHelper(TimeSpan.FromMilliseconds(500));
            _expandNodesTimerHelper.Elapsed += HandleExpandNodesTimerHelperElapsed;

            // This is the filter debounce timer: HandleNodesFilterInput restarts it on each input,
            // and only its elapse rebuilds VisibleNodes.
            _timerHelper = new TimerHelper(TimeSpan.FromMilliseconds(500), true);
            _timerHelper.Elapsed += HandleTimerHelperElapsed;
        }

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Parameter]
        public Func<CustomNodeFilterArgs, bool> CustomNodeFilterCallback { get; set; }

        [Parameter]
        public string CssClass { get; set; }

        [Parameter]
        public Action InitComplete { get; set; }

        [Parameter]
        public Action<List<UserAuthorization>> RetrieveAuthorizationsDenied { get; set; }

        [Parameter]
        public Action<IEnumerable<object>> SelectedItemsChanged { get; set; }

        public bool Initialized { get; set; }

        public List<AuthorizationsTreeNodeItem> VisibleNodes { get; set; } = new List<AuthorizationsTreeNodeItem>();
        public readonly List<AuthorizationsTreeNodeItem> AllNodes = new List<AuthorizationsTreeNodeItem>();
        private TreeViewCheckBoxMode CheckBoxMode => TreeViewCheckBoxMode.Multiple;
        /// <summary>
        /// Holds AuthorizationsTreeNodeItem instances; GetCheckedAuthorizationsIds casts each item,
        /// so an item of any other type throws there.
        /// </summary>
        public IEnumerable<object> CheckedItems { get; set; } = Enumerable.Empty<object>();
        public IEnumerable<object> ExpandedItems { get; set; } = Enumerable.Empty<object>();

        private IEnumerable<object> _selectedItems = Enumerable.Empty<object>();

        public IEnumerable<object> SelectedItems
        {
            get => _selectedItems;
            // Notifies SelectedItemsChanged on every assignment, even when the same value is
            // assigned again.
            set
            {
                _selectedItems = value;
                SelectedItemsChanged?.Invoke(_selectedItems);
            }
        }
        
        /// <summary>
        /// Queue of nodes to expand. HandleExpandNodesTimerHelperElapsed consumes it and resets it
        /// to null.
        /// </summary>
        private IEnumerable<AuthorizationsTreeNodeItem> _nodesToExpand;
        
        private readonly TimerHelper _timerHelper;
        private readonly TimerHelper _expandNodesTimerHelper;
        private readonly TimerHelper _expandAllTimerHelper;
        private readonly TimerHelper _loadDataTimerHelper;
        private string _nodesFilter;

        protected override Task OnInitializedAsync()
        {
            // A repeated initialization only rerenders: nodes are not rebuilt and no callback runs
            // again.
            if (Initialized == true)
            {
                StateHasChanged();
                return Task.CompletedTask;
            }

            LoadTreeNodes();

            Initialized = true;

            InitComplete?.Invoke();

            // The caller fills the empty list it is given, and the list is then mapped into
            // CheckedItems. This needs AllNodes to be loaded by LoadTreeNodes first, or nothing
            // would be checked.
            if (RetrieveAuthorizationsDenied != null)
            {
                var authorizationsDenied = new List<UserAuthorization>();
                RetrieveAuthorizationsDenied(authorizationsDenied);
                SetCheckedItemsForAuthorizationsDenied(authorizationsDenied);
            }

            return Task.CompletedTask;
        }

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (firstRender)
                InitComplete?.Invoke();
        }

        private void HandleTimerHelperElapsed()
        {
            UpdateVisibleNodes();
        }

        private void HandleNodesFilterInput(string value)
        {
            _nodesFilter = value;
            _timerHelper.StartOrReset();
        }

        private void HandleExpandAllTimerHelperElapsed()
        {
            ExpandedItems = AllNodes.Where(o => o.HasChildren).ToArray();
            StateHasChanged();
        }

        private void HandleLoadDataTimerHelperElapsed()
        {
        }

        private void HandleExpandNodesTimerHelperElapsed()
        {
            // Null means nothing is queued, so an elapse after the queue has been consumed does
            // nothing.
            if (_nodesToExpand == null)
                return;
            
            // Adds to the existing expanded items instead of replacing them, and duplicates are
            // not removed.
            var expandedItems = ExpandedItems.ToList();
            
            foreach (var itemToExpand in _nodesToExpand)
            {
                expandedItems.Add(itemToExpand);
            }

            ExpandedItems = expandedItems.ToArray();
            _nodesToExpand = null;
            
            StateHasChanged();
        }

        private AuthorizationsTreeNodeItem PopulateTreeNodeItem(AuthorizationsTreeNodeItem item,
            AuthorizationsTreeNodeData data, IEnumerable<AuthorizationsTreeNodeData> allSourceNodes)
        {
            // Leaves are marked expanded. HasChildren needs a non-leaf node that some source node
            // names as its parent, so a childless non-leaf shows no expander. A source parent id
            // of 0 marks a root and becomes null, which the root checks and the leaf filter rely
            // on.
            item.Expanded = data.IsLeaf;
            item.HasChildren = data.IsLeaf == false && allSourceNodes.Any(n => n.IdParentNode == data.IdNode);
            item.Id = data.IdNode;
            item.IsLeaf = data.IsLeaf;
            item.Text = data.Description;
            item.ParentId = data.IdParentNode != 0 ? data.IdParentNode : null;
            item.IdSourceObject = data.Id;

            item.Data = data;

            return item;
        }

        private void CreateTreeNodes()
        {
            // The builder gets no authorizations, so the tree's shape depends only on the HR
            // module license flag.
            var builder = new AuthorizationsTreeNodesBuilder(Enumerable.Empty<UserAuthorization>());
            var sourceNodes = builder.CreateAuthorizationsTreeNodes(AppCommons.AppContext.License.HasHRModule);

            var treeItems = sourceNodes
                .Select(o => PopulateTreeNodeItem(new AuthorizationsTreeNodeItem(), o, sourceNodes))
                .ToList();

            // Clear and AddRange refill the same readonly list instead of replacing it.
            AllNodes.Clear();
            AllNodes.AddRange(treeItems);
        }

        private void LoadTreeNodes()
        {
            CreateTreeNodes();
            // The tree shows VisibleNodes: filled here at once, later again by the filter timer.
            UpdateVisibleNodes();
        }

        private void UpdateVisibleNodes()
        {
            var nodesToRemove = new List<AuthorizationsTreeNodeItem>();

            // The text filter applies only from three characters. With "ab" every node stays; with
            // "abc", leaves with a parent whose text lacks "abc" (ignoring case) are hidden.
            // Parent nodes stay even when all their leaves are hidden.
            if (string.IsNullOrWhiteSpace(_nodesFilter) == false && _nodesFilter.Length >= 3)
                nodesToRemove.AddRange(AllNodes.Where(o =>
                    o.IsLeaf == true && o.ParentId != null && o.Text.Contains(_nodesFilter,
                        StringComparison.InvariantCultureIgnoreCase) == false));


            if (CustomNodeFilterCallback != null)
            {
                foreach (var node in AllNodes)
                {
                    // A callback returning true hides the node, and its first argument is true for
                    // non-leaf nodes. The Contains check stops a node that the text filter already
                    // removed from being added twice.
                    if (CustomNodeFilterCallback(new CustomNodeFilterArgs((node.IsLeaf == false), node.IdSourceObject)))
                    {
                        if (nodesToRemove.Contains(node) == false)
                            nodesToRemove.Add(node);
                    }
                }
            }

            // Removes from a copy so that AllNodes keeps every node.
            var visibleNodes = AllNodes.ToList();
            foreach (var node in nodesToRemove)
            {
                visibleNodes.Remove(node);
            }

            VisibleNodes = visibleNodes;
            StateHasChanged();
        }

        private void ApplyCustomFilterToNodeItems(ICollection<AuthorizationsTreeNodeItem> nodes)
        {
            if (CustomNodeFilterCallback == null)
                return;

            // Iterates over a snapshot so that nodes can be removed from the same collection
            // inside the loop.
            foreach (var node in nodes.ToArray())
            {
                if (CustomNodeFilterCallback(new CustomNodeFilterArgs((node.IsLeaf == false), node.IdSourceObject)))
                {
                    nodes.Remove(node);
                }
            }
        }

        public long? GetSelectedNodeId()
        {
            // SingleOrDefault throws when more than one item is selected. Null comes back for no
            // selection, a non-node item, a zero source id or a non-leaf node.
            if (SelectedItems.SingleOrDefault() is not AuthorizationsTreeNodeItem item) return null;

            if (item.IdSourceObject == 0 || item.IsLeaf == false)
                return null;

            return item.IdSourceObject;
        }

        public long[] GetCheckedAuthorizationsIds()
        {
            // Only leaves with a positive source id count. Parent checks add nothing, because
            // their ids come from their leaves.
            var checkedNodesItemsItems = CheckedItems
                .Select(o => (AuthorizationsTreeNodeItem)o)
                .Where(o => o.IsLeaf == true && o.IdSourceObject > 0)
                .ToList();

            ApplyCustomFilterToNodeItems(checkedNodesItemsItems);

            return checkedNodesItemsItems.Select(o => o.IdSourceObject).ToArray();
        }

        public long[] GetAllAuthorizationsIds()
        {
            var nodesItems = AllNodes.Where(o => o.IsLeaf == true && o.IdSourceObject > 0).ToList();

            ApplyCustomFilterToNodeItems(nodesItems);

            return nodesItems.Select(o => o.IdSourceObject).ToArray();
        }

        public long[] GetCheckedOrAllAuthorizationsIds()
        {
            long[] nodes = GetCheckedAuthorizationsIds();

            // An empty checked set falls back to every leaf id, so checking nothing means all
            // authorizations (after the custom filter).
            return nodes.Any() ? nodes : GetAllAuthorizationsIds();
        }

        public void SetAuthorizationsDenied(IEnumerable<UserAuthorization> authorizationsDenied)
        {
            SetCheckedItemsForAuthorizationsDenied(authorizationsDenied);
        }

        public void SetCheckedItemsForAuthorizationsDenied(IEnumerable<UserAuthorization> authorizationsDenied)
        {
            // A leaf is checked unless some denied entry matches both its IdAuthorization and its
            // IdObject.
            var selectedNodes = AllNodes
                .Where(o => o.IsLeaf == true && !authorizationsDenied.Any(a =>
                    a.AuthorizationId == o.Data.IdAuthorization && a.ObjectId == o.Data.IdObject))
                .ToList();


            var nodesToSelect = new List<AuthorizationsTreeNodeItem>();

            // A parent is checked only when every child is in the set. Then each root is checked
            // only if all its direct children, including the parents just added, are in the set.
            // Example: root R with parents A and B; all of A's leaves are granted and B has one
            // denied leaf, so A is checked and B and R are not.
            foreach (var idParent in selectedNodes.Select(o => o.ParentId).Distinct())
            {
                var parentNode = AllNodes.Where(o => o.Id == idParent).Single();

                if (AllNodes.Where(o => o.ParentId == idParent).ToArray().All(o => selectedNodes.Contains(o)))
                    nodesToSelect.Add(parentNode);
            }

            selectedNodes.AddRange(nodesToSelect);
            nodesToSelect.Clear();

            var rootsNodes = AllNodes.Where(o => o.ParentId == null).ToArray();

            foreach (var rootNode in rootsNodes)
            {
                if (AllNodes.Where(o => o.ParentId == rootNode.Id).ToArray().All(o => selectedNodes.Contains(o)))
                    nodesToSelect.Add(rootNode);
            }

            selectedNodes.AddRange(nodesToSelect);

            // Replaces the whole checked set, dropping any checks the user made earlier.
            CheckedItems = selectedNodes;
        }

        public IEnumerable<UserAuthorization> GetAuthorizationsDenied()
        {
            // The reverse of SetCheckedItemsForAuthorizationsDenied: every leaf missing from
            // CheckedItems becomes a denied (IdObject, IdAuthorization) pair. Parent checks play
            // no part.
            return AllNodes
                .Where(o => o.IsLeaf == true && CheckedItems.Contains(o) == false).ToArray()
                .Select(o => new UserAuthorization(o.Data.IdObject, o.Data.IdAuthorization))
                .ToArray();
        }

        public void Dispose()
        {
            _timerHelper.Elapsed -= HandleTimerHelperElapsed;
            _timerHelper.Dispose();
        }
    }
}
