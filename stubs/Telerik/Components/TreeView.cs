// Stand-in for TelerikTreeView, TreeViewBinding and their types of Telerik UI for Blazor: flat Data (items naming their
// parent by ParentIdField) shown as a tree whose nodes expand, get selected and get checked (CheckChildren checks
// a node's subtree, CheckParents checks a parent whose children are all checked); a right click raises
// OnItemContextMenu.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components.TreeView;
using Telerik.Blazor.Extensions;

namespace Telerik.Blazor.Components;

public enum TreeViewCheckBoxMode { None, Single, Multiple }

public enum TreeViewSelectionMode { None, Single, Multiple }

public class TreeViewItemContextMenuEventArgs
{
    public object Item { get; set; } = default!;
    /// <summary>The mouse event of the right click (a MouseEventArgs, with the page point in ClientX/ClientY).</summary>
    public EventArgs EventArgs { get; set; } = default!;
    /// <summary>False keeps the tree from re-rendering after the handler.</summary>
    public bool ShouldRender { get; set; } = true;
}

public class TelerikTreeView : ComponentBase
{
    [Parameter] public IEnumerable<object>? Data { get; set; }
    [Parameter] public RenderFragment? TreeViewBindings { get; set; }
    [Parameter] public TreeViewCheckBoxMode CheckBoxMode { get; set; } = TreeViewCheckBoxMode.None;
    [Parameter] public TreeViewSelectionMode SelectionMode { get; set; } = TreeViewSelectionMode.None;
    [Parameter] public bool CheckChildren { get; set; }
    [Parameter] public bool CheckParents { get; set; }
    [Parameter] public IEnumerable<object>? CheckedItems { get; set; }
    [Parameter] public EventCallback<IEnumerable<object>> CheckedItemsChanged { get; set; }
    [Parameter] public IEnumerable<object>? SelectedItems { get; set; }
    [Parameter] public EventCallback<IEnumerable<object>> SelectedItemsChanged { get; set; }
    [Parameter] public IEnumerable<object>? ExpandedItems { get; set; }
    [Parameter] public EventCallback<IEnumerable<object>> ExpandedItemsChanged { get; set; }
    [Parameter] public EventCallback<TreeViewItemContextMenuEventArgs> OnItemContextMenu { get; set; }

    internal TreeViewBinding? Binding { get; set; }

    private bool _shouldRender = true;

    internal void BindingChanged() => StateHasChanged();

    protected override bool ShouldRender()
    {
        var result = _shouldRender;
        _shouldRender = true;
        return result;
    }

    // The items use the default field names (Id, Text, HasChildren); the binding names the parent field.
    private const string IdField = "Id";
    /// <summary>
    /// Text and HasChildren are fixed names here, while Telerik's TreeViewBinding also takes
    /// IdField, TextField and HasChildrenField parameters for renaming them.
    /// </summary>
    private const string TextField = "Text";
    private const string HasChildrenField = "HasChildren";
    private string ParentIdField => Binding?.ParentIdField ?? "ParentId";

    private static bool Holds(IEnumerable<object>? items, object item) => items?.Contains(item) ?? false;

    private async Task ToggleExpandedAsync(object item)
    {
        var expanded = (ExpandedItems ?? Enumerable.Empty<object>()).ToList();
        if (!expanded.Remove(item)) expanded.Add(item);
        ExpandedItems = expanded;
        await ExpandedItemsChanged.InvokeAsync(expanded);
    }

    private async Task SelectAsync(object item, MouseEventArgs e)
    {
        if (SelectionMode == TreeViewSelectionMode.None) return;
        var selected = SelectionMode == TreeViewSelectionMode.Multiple && (e.CtrlKey || e.MetaKey)
            ? (SelectedItems ?? Enumerable.Empty<object>()).ToList()
            : new List<object>();
        if (!selected.Remove(item)) selected.Add(item);
        SelectedItems = selected;
        await SelectedItemsChanged.InvokeAsync(selected);
    }

    private async Task ToggleCheckedAsync(object item, FlatHierarchy<object> hierarchy)
    {
        var isChecked = !Holds(CheckedItems, item);
        List<object> result;
        if (CheckBoxMode == TreeViewCheckBoxMode.Single)
        {
            result = isChecked ? new List<object> { item } : new List<object>();
        }
        else
        {
            var set = (CheckedItems ?? Enumerable.Empty<object>()).ToList();
            var changed = new List<object> { item };
            if (CheckChildren) changed.AddRange(hierarchy.DescendantsOf(item));
            foreach (var node in changed)
            {
                set.Remove(node);
                if (isChecked) set.Add(node);
            }
            if (CheckParents)
            {
                var all = Data ?? Enumerable.Empty<object>();
                for (var parent = hierarchy.ParentOf(item, all); parent != null; parent = hierarchy.ParentOf(parent, all))
                {
                    set.Remove(parent);
                    if (hierarchy.ChildrenOf(parent).All(set.Contains)) set.Add(parent);
                }
            }
            result = set;
        }
        CheckedItems = result;
        await CheckedItemsChanged.InvokeAsync(result);
    }

    private async Task ContextMenuAsync(object item, MouseEventArgs e)
    {
        var args = new TreeViewItemContextMenuEventArgs { Item = item, EventArgs = e };
        await OnItemContextMenu.InvokeAsync(args);
        _shouldRender = args.ShouldRender;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CascadingValue<TelerikTreeView>>(0);
        builder.AddAttribute(1, "Value", this);
        builder.AddAttribute(2, "IsFixed", true);
        builder.AddAttribute(3, "ChildContent", TreeViewBindings);
        builder.CloseComponent();
        var hierarchy = new FlatHierarchy<object>(Data, IdField, ParentIdField);
        builder.OpenElement(4, "ul");
        builder.AddAttribute(5, "class", "k-treeview k-treeview-lines");
        builder.AddAttribute(6, "role", "tree");
        builder.AddAttribute(7, "style", "list-style:none;padding-left:0;margin:0;");
        builder.OpenRegion(8);
        RenderNodes(builder, hierarchy, hierarchy.Roots);
        builder.CloseRegion();
        builder.CloseElement();
    }

    private void RenderNodes(RenderTreeBuilder builder, FlatHierarchy<object> hierarchy, IEnumerable<object> nodes)
    {
        foreach (var item in nodes)
        {
            var children = hierarchy.ChildrenOf(item);
            var hasChildren = children.Count > 0 || FieldAccess.GetValue<bool>(item, HasChildrenField);
            var expanded = Holds(ExpandedItems, item);
            var selected = Holds(SelectedItems, item);
            var isChecked = Holds(CheckedItems, item);
            var partlyChecked = !isChecked && CheckBoxMode == TreeViewCheckBoxMode.Multiple && hierarchy.DescendantsOf(item).Any(node => Holds(CheckedItems, node));
            builder.OpenElement(0, "li");
            builder.SetKey(item);
            builder.AddAttribute(1, "class", "k-treeview-item");
            builder.AddAttribute(2, "role", "treeitem");
            builder.AddAttribute(3, "aria-expanded", hasChildren ? (expanded ? "true" : "false") : null);
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "k-treeview-mid");
            builder.AddAttribute(6, "style", "display:flex;align-items:center;gap:.3em;");
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", hasChildren ? (expanded ? "k-treeview-toggle k-i-collapse" : "k-treeview-toggle k-i-expand") : "k-treeview-toggle");
            builder.AddAttribute(9, "style", "display:inline-block;width:1em;cursor:pointer;");
            if (hasChildren)
            {
                // A click only toggles ExpandedItems. Telerik's tree also raises OnExpand, which
                // is how children get loaded on demand, and this stub has no such event. So an
                // item whose HasChildren is true but which has no children in Data opens to an
                // empty group.
                builder.AddAttribute(10, "onclick", EventCallback.Factory.Create(this, () => ToggleExpandedAsync(item)));
                builder.AddContent(11, expanded ? "\u25be" : "\u25b8");
            }
            builder.CloseElement();
            if (CheckBoxMode != TreeViewCheckBoxMode.None)
            {
                builder.OpenElement(12, "input");
                builder.AddAttribute(13, "type", "checkbox");
                builder.AddAttribute(14, "class", partlyChecked ? "k-checkbox k-checkbox-indeterminate" : "k-checkbox");
                builder.AddAttribute(15, "checked", isChecked);
                builder.AddAttribute(16, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, _ => ToggleCheckedAsync(item, hierarchy)));
                builder.SetUpdatesAttributeName("checked");
                builder.CloseElement();
            }
            builder.OpenElement(17, "span");
            builder.AddAttribute(18, "class", selected ? "k-treeview-leaf k-selected" : "k-treeview-leaf");
            builder.AddAttribute(19, "style", "cursor:pointer;");
            builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => SelectAsync(item, e)));
            builder.AddAttribute(21, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, e => ContextMenuAsync(item, e)));
            builder.AddEventPreventDefaultAttribute(22, "oncontextmenu", OnItemContextMenu.HasDelegate);
            if (Binding?.ItemTemplate != null) builder.AddContent(23, Binding.ItemTemplate(item));
            else builder.AddContent(24, FieldAccess.GetText(item, TextField));
            builder.CloseElement();
            builder.CloseElement();
            if (hasChildren && expanded)
            {
                builder.OpenElement(25, "ul");
                builder.AddAttribute(26, "class", "k-treeview-group");
                builder.AddAttribute(27, "role", "group");
                builder.AddAttribute(28, "style", "list-style:none;padding-left:1.2em;margin:0;");
                builder.OpenRegion(29);
                RenderNodes(builder, hierarchy, children);
                builder.CloseRegion();
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }
}

/// <summary>The parent field and item template of the enclosing tree view.</summary>
public class TreeViewBinding : ComponentBase
{
    [CascadingParameter] private TelerikTreeView? TreeView { get; set; }
    [Parameter] public string ParentIdField { get; set; } = "ParentId";
    [Parameter] public RenderFragment<object>? ItemTemplate { get; set; }

    protected override void OnInitialized()
    {
        if (TreeView == null) return;
        // Each binding that initializes replaces the previous one, so one set of fields and one
        // template serve every depth. Telerik's TreeViewBinding has a Level parameter that lets
        // each depth have its own binding.
        TreeView.Binding = this;
        TreeView.BindingChanged();
    }
}
