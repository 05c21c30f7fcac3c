namespace Gallerio.Zenrinia.Data.Attendance.EmployeesTimesPlanning.SimpleData
{
    /// <summary>
    /// Simple employee planning data used for import.<para />
    /// Contains a list of dates with the timetable to be assigned.
    /// </summary>
    public class SimpleEmployeeImportData
    {
        /// <summary>
        /// Global unique identifier of the employee.
        /// </summary>
        public long IdEmployee { get; set; }

        /// <summary>
        /// Days and timetables data
        /// </summary>
        public List<SimpleEmployeeDayImportData> DaysData { get; set; } = new List<SimpleEmployeeDayImportData>();

    }
}
