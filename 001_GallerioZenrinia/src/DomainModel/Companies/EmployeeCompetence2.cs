/*
 * Defines a named, coded competence for a companies group, with a flag tying it to a planning
 * unit; its description is Name.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Companies
{
    public class EmployeeCompetence2 : BaseEntity
    {
        public EmployeeCompetence2()
        {
            Code = string.Empty;
            Name = string.Empty;
        }

        public long IdDomain { get; set; }
        public long IdCompaniesGroup { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool BondedToPlanningUnit { get; set; }

        public override string GetEntityDescription()
        {
            return Name;
        }
    }
}
