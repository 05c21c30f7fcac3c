/*
 * Worked-days statistics: one overall day count plus, for each employee, counts of worked days and
 * absence days.
 */
using System.Collections.Generic;

namespace Gallerio.Zenrinia.Data.Stats.WorkedDays
{
    public class WorkedDaysData
    {
        public int AllDaysCount { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until assigned.
        /// </summary>
        public List<WorkedDaysEmployeeData> EmployeeData { get; set; }
    }

    public class WorkedDaysEmployeeData
    {
        public long IdEmployee { get; set; }
        public int WorkedDaysCount { get; set; }
        public int AbsenceDaysCount { get; set; }
    }
}
