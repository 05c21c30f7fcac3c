/*
 * Holds a minute count that is turned into a TimeSpan on request: 90 gives 01:30:00.
 */
namespace Zenrinia.Spa.Model.Dialogs
{
    public class TimeQuantityDialogModel
    {
        public int Minutes { get; set; }

        public TimeSpan GetTimeSpanValue()
        {
            return TimeSpan.FromMinutes(Minutes);
        }
    }
}
