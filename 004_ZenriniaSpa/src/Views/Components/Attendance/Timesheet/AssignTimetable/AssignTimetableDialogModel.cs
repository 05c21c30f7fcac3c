/*
 * Holds the combo box data, with the timetables converted once to value-label pairs and the chosen
 * timetable id, which stays null until one is picked.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.AssignTimetable;

public class AssignTimetableDialogModel
{
    public AssignTimetableDialogModel(IEnumerable<Timetable2> timetables)
    {
        Timetables = timetables.ToValueLabels(false);
    }

    public IEnumerable<LongValueLabel> Timetables { get; init; }

    public long? IdSelectedTimetable { get; set; }
}
