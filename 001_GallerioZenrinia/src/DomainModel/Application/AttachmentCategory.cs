/*
 * Names a category of attachments for one companies group of a domain and one target type;
 * ToString shows the Name, which has no default and can be null.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class AttachmentCategory : BaseEntity
    {
        #region Propiedades

        public long IdDomain { get; set; }
        public virtual Domain2 Domain { get; set; }

        public long IdCompaniesGroup { get; set; }
        public virtual DomainModel.Companies.CompaniesGroup2 CompaniesGroup { get; set; }

        public AttachmentTargetType TargetType { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }

        #endregion Propiedades
    }
}
