/*
 * Defines a bookable meal item belonging to one meal category within a companies group; its text
 * forms are built from Id and Name.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Canteen
{
    public class MealVoice2 : BaseEntity
    {
        public MealVoice2()
        {
            Name = string.Empty;
            Placeholder = string.Empty;
        }

        public long IdCompaniesGroup { get; set; }
        public virtual CompaniesGroup2 CompaniesGroup { get; set; }
        public long IdMealCategory { get; set; }
        public virtual MealCategory2 MealCategory { get; set; }
        public string Name { get; set; }
        public string Placeholder { get; set; }

        /// <summary>
        /// Example: Id 4, Name "Soup" gives "4 - Soup".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} - {1}", this.Id, this.Name);
        }

        public override string GetEntityDescription()
        {
            return Name;
        }
    }
}
