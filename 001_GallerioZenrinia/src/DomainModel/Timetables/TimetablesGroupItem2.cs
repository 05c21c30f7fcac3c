/*
 * Join entry tying one timetable to one timetables group through both ids and navigation
 * properties.
 */
using Gallerio.Zenrinia.Model;
namespace Gallerio.Zenrinia.DomainModel.Timetables;
public class TimetablesGroupItem2 : BaseEntity
{
    public TimetablesGroupItem2()
    {
    }
    public long IdTimetablesGroup { get; set; }
    public virtual TimetablesGroup2 TimetablesGroup { get; set; }
    public long IdTimetable { get; set; }
    public virtual Timetable2 Timetable { get; set; }
}
