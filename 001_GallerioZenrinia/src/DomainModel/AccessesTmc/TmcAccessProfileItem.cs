/*
 * Links one access authorization group to one access profile, as a row in the profile's Items.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.AccessesTmc
{
    public class TmcAccessProfileItem : BaseEntity
    {

        public long IdTmcAccessProfile { get; set; }

        /// <summary>
        /// Key value for the AuthGroup navigation property below.
        /// </summary>
        public long IdTmcAccessAuthGroup { get; set; }

        /// <summary>
        ///  Represents the container of all the items
        /// </summary>
        public TmcAccessProfile Profile { get; set; }

        /// <summary>
        /// Access temporal authorization group pertinent for the terminal
        /// </summary>
        public TmcAccessAuthGroup AuthGroup { get; set; }
        
    }
}
