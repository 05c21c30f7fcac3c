/*
 * Entity linking a timetable to the base voice it generates, with integer MaxTime and Priority;
 * each link is stored as an id plus a navigation property.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Timetables
{
    public class AbsenceAutoCompensationVoice2 : BaseEntity
    {
        public long IdTimetable { get; set; }
        public virtual Timetable2 Timetable { get; set; } = null!;
        public int MaxTime { get; set; }
        public int Priority { get; set; }

        public long IdVoiceToGenerate { get; set; }
        public virtual BaseVoice2 VoiceToGenerate { get; set; } = null!;
    }
}
