/*
 * Holds one day's work entry: an optional entry id, minutes, overtime minutes and notes. It can be
 * copied and compared by value. Both minute counts can also be read and written as times of day on
 * a fixed date.
 */
namespace Zenrinia.Spa.Model.JobsAndExpenses.JobEntriesWeeklyEditor
{
    public class JobEntriesDayData
    {
        public long? IdJobEntry { get; set; } = null;
        public int Minutes { get; set; }
        public DateTime MinutesAsDateTime
        {
            get { return MinutesToDateTime(Minutes); }
            set { Minutes = DateTimeToMinutes(value); }
        }
        public int OvertimeMinutes { get; set; }
        public DateTime OvertimeMinutesAsDateTime
        {
            get { return MinutesToDateTime(OvertimeMinutes); }
            set { OvertimeMinutes = DateTimeToMinutes(value); }
        }
        public string Notes { get; set; } = String.Empty;

        public JobEntriesDayData Clone()
        {
            return new JobEntriesDayData
            {
                IdJobEntry = IdJobEntry,
                Minutes = Minutes,
                OvertimeMinutes = OvertimeMinutes,
                Notes = Notes
            };
        }

        private static DateTime MinutesToDateTime(int minutes)
        {
            // Anchors the minutes on a fixed date, so 510 becomes 08:30 on that day. Counts of
            // 1440 or more spill into the next day.
            return new DateTime(2000, 1, 1).Add(TimeSpan.FromMinutes(minutes));
        }

        private static int DateTimeToMinutes(DateTime datetime)
        {
            // Only the time of day is read and fractions of a minute are truncated, so 08:30:45
            // gives 510 and the date part is dropped.
            return (int)datetime.TimeOfDay.TotalMinutes;
        }

        public override bool Equals(object? obj)
        {
            JobEntriesDayData? data = obj as JobEntriesDayData;
            if (data == null)
            {
                return false;
            }

            // Compares all four stored values, and two null entry ids count as equal.
            return data.IdJobEntry == IdJobEntry &&
                   data.Minutes == Minutes &&
                   data.Notes == Notes &&
                   data.OvertimeMinutes == OvertimeMinutes;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
