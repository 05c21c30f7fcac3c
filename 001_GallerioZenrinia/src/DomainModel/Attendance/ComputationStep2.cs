/*
 * Describes a named, indexed step of a working day's computation with its result type, and owns
 * the ComputationResult2 rows it produced. Name starts empty; Results is not created by the
 * constructor and stays null until it is assigned or loaded.
 */
using System.Collections.Generic;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class ComputationStep2 : BaseEntity
    {
        public ComputationStep2()
        {
            Name = string.Empty;
        }

        public long IdWorkingDay { get; set; }

        public virtual WorkingDay2 WorkingDay { get; set; }

        public int Index { get; set; }

        public string Name { get; set; }

        public ArchivedResultType2 ResultType { get; set; }

        public virtual ICollection<ComputationResult2> Results { get; set; }
    }
}
