/*
 * Plain data for one node of the planning-units tree, linked to its parent through ParentId.
 */
namespace Zenrinia.Spa.Views.Planning.PlanningUnits.PlanningUnitsTreeComponent;

public class PlanningUnitsTreeNodeItem
{
    public long Id { get; set; }
    public string Text { get; set; } = string.Empty;
    public long? ParentId { get; set; }
    public bool Expanded { get; set; }
    public bool HasChildren { get; set; }
    public long IdSourceObject { get; set; }
}
