/*
 * Collects, for one employee and date, the results to save and those to delete; both lists start
 * empty and this type never fills them.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using CurrentResult = Gallerio.Zenrinia.DomainModel.Attendance.CurrentResult2;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayResultsEdit;

public class DayResultsChanges(long idemployee, DateTime date) {
    public long IdEmployee { get; } = idemployee;
    public DateTime Date { get; } = date;
    public List<CurrentResult> ToSave { get; } = [];
    public List<CurrentResult> ToDelete { get; } = [];
}
