/*
 * Holds a named access week model for one direction, owned by a company. Its Items list holds the
 * day and time windows it applies to.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.AccessesTmc
{
    /// <summary>
    /// Temporal model for pedestrian access control data.
    /// Matches de configuration OPCODtempRegion
    /// </summary>
    public class TmcAccessWeekModel : BaseEntity
    {

        public string Name { get; set; } = String.Empty;

        /// <summary>
        /// Starts as Undefined until a direction is chosen.
        /// </summary>
        public ClockingDirectionType2 Direction { get; set; } = ClockingDirectionType2.Undefined;

        public long IdCompany { get; set; }
        public virtual Company2 Company { get; set; }

        /// <summary>
        /// No initializer, so this list is null until assigned or loaded.
        /// </summary>
        public List<TmcAccessWeekModelItem> Items { get; set; }

        public override string GetEntityDescription()
        {
            return Name;
        }

        public override string ToString()
        {
            return Name;
        }

    }
}
