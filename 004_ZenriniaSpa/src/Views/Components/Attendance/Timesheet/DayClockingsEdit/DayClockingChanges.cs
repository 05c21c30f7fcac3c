using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayClockingsEdit;

/// <summary>
/// One employee's clocking changes for one day, split into clockings to save and clockings to
/// delete (or hide).
/// </summary>
public class DayClockingChanges(long idEmployee, DateTime date) {
    public long IdEmployee { get; } = idEmployee;
    public DateTime Date { get; } = date;
    public List<Clocking2> ToSave { get; } = [];
    public List<Clocking2> ToDeleteOrHide { get; } = [];
}
