/*
 * Maps one numbered entry of a time profile to timetables and timetable groups for working days,
 * holidays and days before holidays, and picks the applicable timetable or group id for a given
 * kind of day.
 */
using Gallerio.Zenrinia.Model;
namespace Gallerio.Zenrinia.DomainModel.Timetables;
public class TimeProfileItem2 : BaseEntity
{
    public TimeProfileItem2()
    {
    }
    public long IdTimeProfile { get; set; }
    public virtual TimeProfile2 TimeProfile { get; set; }
    public int Number { get; set; }
    public long IdTimetableWorkingDay { get; set; }
    public virtual Timetable2 TimetableWorkingDay { get; set; }
    public long IdTimetablesGroupWorkingDay { get; set; }
    public virtual TimetablesGroup2 TimetablesGroupWorkingDay { get; set; }
    public long IdTimetableHoliday { get; set; }
    public virtual Timetable2 TimetableHoliday { get; set; }
    public long IdTimetablesGroupHoliday { get; set; }
    public virtual TimetablesGroup2 TimetablesGroupHoliday { get; set; }
    public long IdTimetableBeforeHoliday { get; set; }
    public virtual Timetable2 TimetableBeforeHoliday { get; set; }
    public long IdTimetablesGroupBeforeHoliday { get; set; }
    public virtual TimetablesGroup2 TimetablesGroupBeforeHoliday { get; set; }

    /// <summary>
    /// Holiday takes precedence over before-holiday; the before-holiday id is used only when it is
    /// above 0, otherwise the working-day id is returned. Example: isHoliday false, isBeforeHoliday
    /// true and IdTimetableBeforeHoliday 0 yield IdTimetableWorkingDay.
    /// </summary>
    public long GetApplicableIdTimetable(bool isHoliday, bool isBeforeHoliday)
    {
        if (isHoliday)
        {
            return IdTimetableHoliday;
        }

        if (isBeforeHoliday && IdTimetableBeforeHoliday > 0)
        {
            return IdTimetableBeforeHoliday;
        }

        return IdTimetableWorkingDay;
    }

    /// <summary>
    /// Same precedence and 0 fallback as GetApplicableIdTimetable, applied to group ids.
    /// </summary>
    public long GetApplicableIdTimetablesGroup(bool isHoliday, bool isBeforeHoliday)
    {
        if (isHoliday)
        {
            return IdTimetablesGroupHoliday;
        }

        if (isBeforeHoliday && IdTimetablesGroupBeforeHoliday > 0)
        {
            return IdTimetablesGroupBeforeHoliday;
        }

        return IdTimetablesGroupWorkingDay;
    }
}
