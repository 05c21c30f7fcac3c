/*
 * Groups a company's access week models that share a terminal and direction. LogicId correlates
 * the group with the terminal's configuration and starts at 1. Items lists the week models in the
 * group. Name has no initializer, so both display methods can return null.
 */
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.AccessesTmc
{
    /// <summary>
    /// Summarizes all the access temporal models that have the same direction and the same terminal.
    /// Tmc terminals order entry of each authgroup in aboutTerminalAuthData field
    /// </summary>
    public class TmcAccessAuthGroup : BaseEntity
    {
        public string Name { get; set; }
        public long IdCompany { get; set; }
        public virtual Company2 Company { get; set; }
        /// <summary>
        /// Terminal key value with no navigation property on this entity.
        /// </summary>
        public long IdClockingTerminal { get; set; }

        /// <summary>
        /// Logic ID to correlate with terminal configuration. Different for each AuthGroup.
        /// </summary>
        public int LogicId { get; set; } = 1;

        /// <summary>
        /// Each item indicates a TmcAccessWeekModel assigned to the TmcAccessAuthGroup
        /// </summary>
        public List<TmcAccessAuthGroupItem> Items { get; set; }

        /// <summary>
        /// The group name serves as both the entity description and the ToString text.
        /// </summary>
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
