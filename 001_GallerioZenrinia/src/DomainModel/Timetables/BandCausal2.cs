/*
 * Entity naming a band causal inside a companies group, with an optional external reference and a
 * causal type; the constructor sets Name to an empty string rather than null.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Timetables
{
    public class BandCausal2:BaseEntity
    {
        public BandCausal2()
        {
            Name = string.Empty;
        }

        public long IdCompaniesGroup { get; set; }
        public virtual CompaniesGroup2 CompaniesGroup { get; set; } = null!;


        public string Name { get; set; }
        public string? ExternalReference { get; set; }
        public BandCausalType2 CausalType { get; set; }
    }
}
