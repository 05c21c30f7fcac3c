// Helper of the Telerik UI for Blazor stand-in (namespace Telerik.Blazor.Components.TreeView, which part 004 imports):
// the tree view, tree list and panel bar take flat data whose items name their parent by id.
using Telerik.Blazor.Extensions;

namespace Telerik.Blazor.Components.TreeView;

internal sealed class FlatHierarchy<TItem>
{
    private readonly Dictionary<object, List<TItem>> _children = new();
    private readonly List<TItem> _roots = new();

    /// <summary>Items whose parent id is empty or names no item of the data are roots.</summary>
    public FlatHierarchy(IEnumerable<TItem>? items, string idField, string parentIdField)
    {
        var list = (items ?? Enumerable.Empty<TItem>()).ToList();
        var ids = new HashSet<object>(list.Select(item => FieldAccess.GetValue(item, idField)).Where(id => id != null)!);
        foreach (var item in list)
        {
            var parentId = FieldAccess.GetValue(item, parentIdField);
            if (parentId == null || !ids.Contains(parentId))
            {
                _roots.Add(item);
                continue;
            }
            if (!_children.TryGetValue(parentId, out var siblings)) _children[parentId] = siblings = new List<TItem>();
            siblings.Add(item);
        }
        IdField = idField;
    }

    private string IdField { get; }

    public IReadOnlyList<TItem> Roots => _roots;

    public IReadOnlyList<TItem> ChildrenOf(TItem item)
    {
        var id = FieldAccess.GetValue(item, IdField);
        return id != null && _children.TryGetValue(id, out var children) ? children : Array.Empty<TItem>();
    }

    public IEnumerable<TItem> DescendantsOf(TItem item)
    {
        foreach (var child in ChildrenOf(item))
        {
            yield return child;
            foreach (var descendant in DescendantsOf(child)) yield return descendant;
        }
    }

    public TItem? ParentOf(TItem item, IEnumerable<TItem> all)
        => all.FirstOrDefault(candidate => ChildrenOf(candidate).Contains(item));
}
