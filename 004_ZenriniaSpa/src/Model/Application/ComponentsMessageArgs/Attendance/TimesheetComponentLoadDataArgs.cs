/*
 * Arguments for a timesheet component's load-data message: an employee id and a date, both
 * init-only once set.
 */
namespace Zenrinia.Spa.Model.Application.ComponentsMessageArgs.Attendance;

public class TimesheetComponentLoadDataArgs
{
    public TimesheetComponentLoadDataArgs (long idEmployee, DateTime date)
    {
        IdEmployee = idEmployee;
        Date       = date;
    }

    public long     IdEmployee { get; init; }
    public DateTime Date       { get; init; }
}
