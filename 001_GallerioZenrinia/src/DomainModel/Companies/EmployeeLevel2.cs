/*
 * Defines a coded employee level for a companies group, with a display name that adds the code
 * when one is present.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Companies
{
    public class EmployeeLevel2 : BaseEntity
    {
        public EmployeeLevel2()
        {
            Code = string.Empty;
            Name = string.Empty;
        }

        public long IdCompaniesGroup { get; set; }
        public virtual CompaniesGroup2 CompaniesGroup { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Example: Name "Senior" and Code "S2" give "Senior - S2"; a blank or whitespace Code
        /// leaves just "Senior".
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
