/*
 * Holds one day's planned timetable id, absence voice id and absence minutes.
 */
namespace Zenrinia.Spa.Views.Components.Attendance.EmployeesTimePlanner
{
    internal class PlannedDayData
    {
        public long? IdTimetable { get; set; }
        public long? IdAbsenceBaseVoice { get; set; }
        public int AbsenceMinutes { get; set; }
    }
}
