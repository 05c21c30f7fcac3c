/*
 * Stores a named custom configuration of a given type with header text, details text and a tag,
 * scoped to a domain and optionally to a companies group, company or user.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class CustomConfiguration2 : BaseEntity
    {
        #region Properties

        public long IdDomain { get; set; }
        public long? IdCompaniesGroup { get; set; }
        public long? IdCompany { get; set; }
        public long? IdUser { get; set; }
        public string Name { get; set; }
        public CustomConfigurationType ConfigurationType { get; set; }
        public string Header { get; set; }
        public string Details { get; set; }

        public string Tag { get; set; }

        #endregion Properties
    }
}
