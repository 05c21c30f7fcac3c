/*
 * One tree node: Id and ParentId (null for roots) form the hierarchy, IdSourceObject is the id the
 * tree's getters return, and Data keeps the source node.
 */
using Gallerio.Zenrinia.Data.Companies;

namespace Zenrinia.Spa.Views.Components.Application.Authorizations
{
    public class AuthorizationsTreeNodeItem
    {
        public AuthorizationsTreeNodeItem()
        {
        }

        public long Id { get; set; }
        public long? ParentId { get; set; }
        public bool Expanded { get; set; }
        public bool HasChildren { get; set; }
        public string Text { get; set; } = string.Empty;
        public bool IsLeaf { get; set; }
        public long IdSourceObject { get; set; }
        public AuthorizationsTreeNodeData Data { get; set; }
    }
}
