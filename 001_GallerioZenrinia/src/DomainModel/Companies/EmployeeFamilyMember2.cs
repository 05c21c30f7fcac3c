/*
 * Holds a family member's names and legal identification code, tied to one employee.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Companies
{
    public class EmployeeFamilyMember2 : BaseEntity
    {
        public EmployeeFamilyMember2()
        {
        }

        public long IdDomain { get; set; }
        public long IdEmployee { get; set; }
        public string FirstName { get; set; } = string.Empty;
        public string LastName { get; set; } = string.Empty;
        public string LegalIdentificationCode { get; set; } = string.Empty;
        public virtual Employee2 Employee { get; set; }

        public string GetLastFirstName()
        {
            // Trim removes the joining space when either name is empty; for example, only
            // FirstName "Ana" gives "Ana".
            return (LastName + " " + FirstName).Trim();
        }

        public override string GetEntityDescription()
        {
            return GetLastFirstName();
        }
    }
}
