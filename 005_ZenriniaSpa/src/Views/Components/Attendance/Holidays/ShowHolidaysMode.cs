namespace Zenrinia.Spa.Views.Components.Attendance.Holidays;

/// <summary>
/// Which holidays the holidays component lists and edits: the companies group's or the current company's.
/// </summary>
public enum ShowHolidaysMode
{
    CompaniesGroupOnly,

    CompanyOnly
}
