/*
 * Describes a named reclassification schema within a companies group, with an external reference
 * and a collection of ReclassificationSchemaOperation2. ClockingCausal2 refers to it through
 * IdReclassificationSchema. Only Description starts empty; ExternalReference and Operations are
 * not set by the constructor.
 */
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class ReclassificationSchema2 : BaseEntity
    {
        public ReclassificationSchema2()
        {
            Description = string.Empty;
        }

        public long IdCompaniesGroup { get; set; }

        public virtual CompaniesGroup2 CompaniesGroup { get; set; }

        public string Description { get; set; }

        public string ExternalReference { get; set; }

        public virtual ICollection<ReclassificationSchemaOperation2> Operations { get; set; }

        /// <summary>
        /// ToString and GetEntityDescription both return only the description.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }

        public override string GetEntityDescription()
        {
            return Description;
        }
    }
}
