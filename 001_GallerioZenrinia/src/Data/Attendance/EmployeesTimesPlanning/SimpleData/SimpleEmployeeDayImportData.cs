namespace Gallerio.Zenrinia.Data.Attendance.EmployeesTimesPlanning.SimpleData
{
    /// <summary>
    /// <para>Object used to import planning data in it simplest form.</para>
    /// Contains the date and timetable id.
    /// </summary>
    public class SimpleEmployeeDayImportData
    {
        /// <summary>
        /// Day of the planning data.
        /// </summary>
        public DateTime DayDate { get; set; }

        /// <summary>
        /// Timetable identifier
        /// </summary>
        public long? IdTimetable { get; set; }

        /// <summary>
        /// Absence base voice identifier
        /// </summary>
        public long? IdAbsenceBaseVoice { get; set; }

        /// <summary>
        /// Absence minutes
        /// </summary>
        public int AbsenceMinutes { get; set; }
    }


}
