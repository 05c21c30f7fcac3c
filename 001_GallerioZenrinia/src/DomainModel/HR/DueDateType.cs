/*
 * Named due date type scoped to a domain and a companies group, described by its Name.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.HR
{
    public class DueDateType : BaseEntity
    {
        public DueDateType()
            : base()
        {
            // Starting from an empty Name keeps GetEntityDescription from returning null unless a
            // caller assigns null.
            this.Name = string.Empty;
        }

        public long IdDomain { get; set; }
        public virtual Domain2 Domain { get; set; }

        public long IdCompaniesGroup { get; set; }
        public virtual CompaniesGroup2 CompaniesGroup { get; set; }

        public string Name { get; set; }
        public override string GetEntityDescription()
        {
            return this.Name;
        }

    } /* DueDateType */

} /* Gallerio.Zenrinia.DomainModel.HR */
