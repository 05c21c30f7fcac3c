/*
 * Holds an optional date and its allowed range, which by default runs from one day after
 * UtilDateTime.ZeroDateTime to DateTime.MaxValue.
 */
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Model.Dialogs
{
    public class DateSelectionDialogModel
    {
        public DateTime? Date { get; set; }
        public DateTime MinDate { get; set; } = UtilDateTime.ZeroDateTime.AddDays(1);
        public DateTime MaxDate { get; set; } = DateTime.MaxValue;
        public bool AllowNullValue { get; set; }
    }
}
