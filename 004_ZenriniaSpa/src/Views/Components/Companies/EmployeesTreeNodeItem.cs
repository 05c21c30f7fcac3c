/*
 * Plain data for one node of the employees tree, linked to its parent through ParentId and
 * carrying display text and state flags but no behaviour.
 */
namespace Zenrinia.Spa.Views.Components.Companies
{

    public class EmployeesTreeNodeItem
    {
        public long Id { get; set; }

        public long? ParentId { get; set; }

        public bool Expanded { get; set; }

        public string Text { get; set; } = string.Empty;

        public bool HasChildren { get; set; }

        public bool IsCategory { get; set; }

        public bool IsDismissed { get; set; }

        public long IdSourceObject { get; set; }
    }
}
