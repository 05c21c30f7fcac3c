/*
 * Defines a coded qualification for a companies group, with a display name that adds the code when
 * one is present.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Companies
{
    public class Qualification2 : BaseEntity
    {
        public Qualification2()
        {
            Code = string.Empty;
            Name = string.Empty;
        }

        public long IdCompaniesGroup { get; set; }
        public virtual CompaniesGroup2 CompaniesGroup { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Example: Name "Electrician" and Code "E3" give "Electrician - E3"; a blank Code leaves
        /// only the name.
        /// </summary>
        public string GetNameWithCode()
        {
            string s = this.Name;

            if (!string.IsNullOrWhiteSpace(this.Code))
                s += " - " + this.Code;

            return s;
        }

        public override string GetEntityDescription()
        {
            return Name;
        }
    }
}
