namespace Zenrinia.Spa.Views.Components.Companies;

/// <summary>
/// Passed to a tree's custom node filter: whether the node is a category (a node with children)
/// and the id of the object it shows. The filter returns true to keep the node.
/// </summary>
public class CustomNodeFilterArgs(bool isCategory, long idSourceObject)
{
    public bool IsCategory { get; } = isCategory;

    public long IdSourceObject { get; } = idSourceObject;
}
