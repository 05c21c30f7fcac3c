/*
 * Holds the working day being edited, the timetables offered for it and the two values the user
 * can change. It remembers their starting values so that it can tell whether anything was edited.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.FacadeServices.Attendance.Data;
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.WorkingDayEdit;

/// <summary>
/// The editable part of a working day: the timetable chosen by the user (none = the planned one)
/// and the day remarks.
/// </summary>
public class WorkingDayEditDialogModel
{
    public WorkingDayEditDialogModel() : this(new WorkingDay2(), null, Enumerable.Empty<Timetable2>())
    {
    }

    public WorkingDayEditDialogModel(WorkingDay2 workingDay, WorkingDayExtendedReadData? extendedData, IEnumerable<Timetable2> timetables)
    {
        WorkingDay = workingDay;
        ExtendedData = extendedData;
        // Timetables are offered sorted by code, each labelled as its code, a dash and its name.
        Timetables = timetables.OrderBy(o => o.Code).Select(o => new LongValueLabel(o.Id, $"{o.Code} - {o.Name}")).ToArray();
        // A zero or negative id means no user timetable and becomes null.
        IdUserTimetable = workingDay.IdUserTimetable > 0 ? workingDay.IdUserTimetable : null;
        Remarks = extendedData?.WorkingDayRemarks ?? string.Empty;
        // The starting values are taken after normalisation, so opening and closing without edits
        // reports no changes.
        _originalIdUserTimetable = IdUserTimetable;
        _originalRemarks = Remarks;
    }

    private readonly long? _originalIdUserTimetable;
    private readonly string _originalRemarks;

    public WorkingDay2 WorkingDay { get; }

    public WorkingDayExtendedReadData? ExtendedData { get; }

    public IEnumerable<LongValueLabel> Timetables { get; }

    public long? IdUserTimetable { get; set; }

    public string Remarks { get; set; }

    /// <summary>
    /// A null Remarks compares as empty, so clearing a box that started empty does not count as a
    /// change.
    /// </summary>
    public bool HasChanges() => IdUserTimetable != _originalIdUserTimetable || (Remarks ?? string.Empty) != _originalRemarks;
}
