/*
 * Joins an access profile to a week model, with Number giving its level or order within that
 * profile.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Accesses
{
    public class AssignedWeekModel2 : BaseEntity
    {
        /// <summary>
        /// Number (level or order) of model (1,2,3…n)
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// ID of Template Model
        /// </summary>
        public long IdAccessWeekModel { get; set; }
        /// <summary>
        /// Navigation for IdAccessWeekModel, the week model placed at this Number.
        /// </summary>
        public virtual AccessWeekModel2 WeekModel { get; set; }

        /// <summary>
        /// ID of Access Profile
        /// </summary>
        public long IdAccessProfile { get; set; }
        public virtual AccessProfile2 Profile { get; set; }
    }
}
