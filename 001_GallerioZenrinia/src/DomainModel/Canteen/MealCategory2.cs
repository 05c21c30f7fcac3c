/*
 * Describes a named group of meal voices for a companies group. MealVoices exposes the voices in
 * that category, and the text members give Id, Placeholder and Name for display.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using System.Collections.Generic;

namespace Gallerio.Zenrinia.DomainModel.Canteen
{
    public class MealCategory2 : BaseEntity
    {
        public MealCategory2()
        {
            Name = string.Empty;
            Placeholder = string.Empty;
        }

        public long IdCompaniesGroup { get; set; }
        public virtual CompaniesGroup2 CompaniesGroup { get; set; }
        public string Name { get; set; }
        public string Placeholder { get; set; }

        #region Relación jerárquica
        public virtual ICollection<MealVoice2> MealVoices { get; set; }
        #endregion

        /// <summary>
        /// Example: Id 5, Placeholder "L" and Name "Lunch" give "5 - (L) Lunch".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} - ({1}) {2}", this.Id, this.Placeholder, this.Name);
        }

        public override string GetEntityDescription()
        {
            return Name;
        }
    }
}
