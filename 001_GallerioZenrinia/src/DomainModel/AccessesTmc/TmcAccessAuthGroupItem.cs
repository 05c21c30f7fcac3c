/*
 * Links one access week model to one access authorization group, as a row in the group's Items.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.AccessesTmc
{
    public class TmcAccessAuthGroupItem : BaseEntity
    {
        public long IdTmcAccessAuthGroup { get; set; }
        /// <summary>
        /// Key value for the WeekModel navigation property below.
        /// </summary>
        public long IdTmcAccessWeekModel { get; set; }

        /// <summary>
        /// Represents the container of all item entries.(parent level).
        /// </summary>
        public virtual TmcAccessAuthGroup AuthGroup { get; set; }

        /// <summary>
        /// Access temporal model for a terminal and direction.
        /// </summary>
        public virtual TmcAccessWeekModel WeekModel { get; set; }

    }
}
