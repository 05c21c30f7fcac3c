/*
 * Plain data holder for one node of an authorizations tree: IdNode and IdParentNode link nodes
 * into a hierarchy, alongside the referenced object and authorization, a description, a leaf flag
 * and selection state; warning 1591 is silenced for undocumented public members.
 */
#pragma warning disable 1591

namespace Gallerio.Zenrinia.Data.Companies
{
    public class AuthorizationsTreeNodeData
    {
        public long IdNode { get; set; }
        public long IdParentNode { get; set; }
        public long Id { get; set; }
        public System.Int32 IdObject { get; set; }
        public System.Int32 IdAuthorization { get; set; }
        public System.String Description { get; set; } = System.String.Empty;
        public System.Int64 IdParent { get; set; }
        public System.Boolean IsLeaf { get; set; }
        public System.Boolean Selected { get; set; }
    }
}
#pragma warning restore 1591
