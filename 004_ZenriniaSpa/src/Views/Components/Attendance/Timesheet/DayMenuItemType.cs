/*
 * Identifies each command the timesheet day context menu can offer, from authorising overtime and
 * editing or computing a day to copying, pasting and selecting days.
 */
namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

/// <summary>
/// Commands of the timesheet day context menu.
/// </summary>
internal enum DayMenuItemType
{
    AuthorizeAllOvertime,
    AuthorizeOvertime,
    EditWorkingDay,
    ComputeWorkingDay,
    CopyResults,
    PasteResults,
    CopyClockings,
    PasteClockings,
    SetAsNotRecalculated,
    SetWorkingDayAsAutomatic,
    SetWorkingDayAsManual,
    EditNotes,
    AddAbsenceProof,
    SelectAll,
    SelectAllManualDays,
    DeselectAll,
    OpenDayTimetable
}
