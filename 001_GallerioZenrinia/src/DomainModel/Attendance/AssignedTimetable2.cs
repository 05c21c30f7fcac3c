/*
 * Records which timetable an employee is assigned on a single day. It holds ids alongside
 * navigation properties. DayDate starts at UtilDateTime.ZeroDateTime until a caller sets it.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class AssignedTimetable2 : BaseEntity
    {
        public AssignedTimetable2()
        {
            DayDate = UtilDateTime.ZeroDateTime;
        }

        public long IdEmployee { get; set; }
        public virtual Employee2 Employee { get; set; }
        public long IdTimetable { get; set; }
        public virtual Timetable2 Timetable { get; set; }
        public DateTime DayDate { get; set; }
    }
}
