/*
 * Names a variable within a domain and companies group. The constructor starts Name and
 * Description as empty strings.
 */
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class Variable2 : BaseEntity
    {
        public Variable2()
        {
            Name = string.Empty;
            Description = string.Empty;
        }
        public long IdDomain { get; set; }
        public long IdCompaniesGroup { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public override string ToString()
        {
            // Prints "[5] - Rate" for Id 5 and Name "Rate".
            return $"[{Id}] - {Name}";
        }
    }
}
