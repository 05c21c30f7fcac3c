/*
 * Holds a day number and a range's start and end times as whole minutes after midnight.
 */
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningUnits.PlanningUnitEdit
{
    public class DayTimeBands
    {
        public DayTimeBands(int day, DateTimeRange range)
        {
            Day = day;
            // The date part is dropped and seconds are truncated, so 08:30:45 gives 510.
            MondayOpeningTimeMinutes = (int)range.Start.TimeOfDay.TotalMinutes;
            MondayClosingTimeMinutes = (int)range.End.TimeOfDay.TotalMinutes;
        }
        public int Day { get; set; }
        public int MondayOpeningTimeMinutes { get; set; }
        public int MondayClosingTimeMinutes { get; set; }
    }
}
