/*
 * Names a day model of a company and holds its DayBands. DayBands has no initializer, so it is
 * null until assigned or loaded.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Accesses
{
    public class AccessDayModel2 : BaseEntity
    {
        public long IdCompany { get; set; }
        public virtual Company2 Company { get; set; }

        /// <summary>
        /// Access Model Name
        /// </summary>
        public string Description { get; set; } = String.Empty;

        /// <summary>
        /// List of models for each day
        /// </summary>
        public List<AccessDayBand2> DayBands { get; set; }

        /// <summary>
        /// Uses the model name as the entity's display description.
        /// </summary>
        public override string GetEntityDescription()
        {
            return Description;
        }
    }
}
