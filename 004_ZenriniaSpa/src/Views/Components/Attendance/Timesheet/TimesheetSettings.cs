/*
 * Permission flags for the timesheet view, covering editing of the timesheet, clockings, working
 * days, results, configuration and the employee.
 */
namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet
{
	public class TimesheetSettings
	{
		public bool CanEdit { get; set; }
		public bool CanAddClockings { get; set; }
		public bool CanEditClockings { get; set; }
		public bool CanEditWorkingDays { get; set; }
		public bool CanEditAttendanceResults { get; set; }
		public bool CanConfigureAttendances { get; set; }
		public bool CanDisableClockings { get; set; }

		public bool CanEditEmployee { get; set; }
	}
}
