/*
 * Describes an asset owned by a company within a domain, keeping each reference both as a raw
 * identifier and as a navigation property.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.HR
{
    public class CompanyAsset2 : BaseEntity
    {
        public string Code { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public string Remarks { get; set; } = string.Empty;

        public long IdDomain { get; set; }

        public virtual Domain2 Domain { get; set; }

        public long IdCompany { get; set; }

        public virtual Company2 Company { get; set; }

        /// <summary>
        /// Nullable, so an asset can exist with no employee assigned.
        /// </summary>
        public long? IdAssignedEmployee { get; set; }

        public virtual Employee2 AssignedEmployee { get; set; }

        public override string GetEntityDescription()
        {
            return Name;
        }
    }
}
