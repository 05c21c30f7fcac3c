/*
 * Groups a company's assigned week models under a named access profile. AssignedWeekModels has no
 * initializer and stays null until set.
 */
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Accesses
{
    public class AccessProfile2 : BaseEntity
    {
        public long IdCompany { get; set; }
        public virtual Company2 Company { get; set; }

        /// <summary>
        /// Profile Description
        /// </summary>
        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// List of profiles assigned to each control point
        /// </summary>
        public List<AssignedWeekModel2> AssignedWeekModels { get; set; }
        
        /// <summary>
        /// Shows the id in brackets before the description. Id 3 with Description "Office" gives
        /// "[3] Office".
        /// </summary>
        public override string ToString()
        {
           return $"[{Id}] {Description}";
        }

        public override string GetEntityDescription()
        {
            return Description;
        }
    }
}
